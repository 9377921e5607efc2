/*
 * Entry point of the example program, which runs a DemoApplication subclass with a fixed title and
 * debug turned off.
 */
using System;
using DevExpress.Xpf.DemoBase;

[assembly: ProductId("DemoBaseExample")]

namespace DemoBaseExample {
	public class ExampleApplication : DemoApplication {
		/// <summary>
		/// WPF requires its UI thread to be a single-threaded apartment.
		/// </summary>
		[STAThread]
		public static void Main() {
			new ExampleApplication().Run();
		}
		protected override bool GetDebug() {
			return false;
		}
		protected override string GetTitle() {
			return "Demo Base Example";
		}
	}
}
