/*
 * A demo module with one button that counts its own clicks.
 */
using System.Windows;
using System.Windows.Controls;
using DevExpress.Xpf.DemoBase;

namespace DemoBaseExample.Modules {
	public class Counter : DemoModule {
		int count;

		public Counter() {
			Button button = new Button() {
				Content = "Clicked 0 times",
				Padding = new Thickness(20, 10, 20, 10),
				HorizontalAlignment = HorizontalAlignment.Center,
				VerticalAlignment = VerticalAlignment.Center
			};
			// The prefix increment updates the field before formatting, so the first click shows
			// "Clicked 1 times".
			button.Click += (sender, e) => button.Content = string.Format("Clicked {0} times", ++count);
			// Wrapping the button in a DemoModuleControl lets the module's DemoModuleControl
			// property and the source lookup find it.
			Content = new DemoModuleControl() { Content = button };
		}
	}
}
