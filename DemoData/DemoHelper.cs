/*
 * Holds process-wide demo settings: the assemblies in play, the visibility flag for the current
 * host, and the source language of the demo.
 */
using System.Reflection;
using System.Windows.Interop;

namespace DevExpress.Xpf.DemoBase.DemoData {
	public static class DemoHelper {
		public static DemoVisibility Visibility {
			// Browser-hosted runs report Xbap and every other run reports Public, matching the
			// DemoVisibility flags.
			get { return BrowserInteropHelper.IsBrowserHosted ? DemoVisibility.Xbap : DemoVisibility.Public; }
		}
		public static Assembly DemoAssembly { get; set; }
		public static Assembly DemoBaseAssembly { get; set; }
		public static Assembly DemoDataAssembly {
			get { return typeof(DemoHelper).Assembly; }
		}
		public static bool IsCSLanguage {
			get {
				// With no demo assembly assigned, C# is assumed; otherwise any reference to
				// Microsoft.VisualBasic means VB.
				if(DemoAssembly == null) return true;
				foreach(AssemblyName reference in DemoAssembly.GetReferencedAssemblies())
					if(reference.Name == "Microsoft.VisualBasic") return false;
				return true;
			}
		}
	}
}
