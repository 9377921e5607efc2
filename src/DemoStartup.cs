/*
 * Runs the demo assembly through DemoBaseParts and sets up testing; the public build checks the
 * framework version first. The boolean result tells the caller whether startup may continue, and
 * it is false only when that check fails.
 */
using System;
using System.Windows;
using System.Windows.Resources;
using System.Windows.Markup;
using System.Reflection;
using DevExpress.Xpf.Utils.Native;
using DevExpress.Xpf.DemoBase.DemoTesting;

namespace DevExpress.Xpf.DemoBase {
	public class DemoStartup {
		public static bool Startup(string[] args, Assembly demoAssembly, Application app, bool debug, Type fixtureTypeForXBAPTesting) {
			if(DemoData.DemoHelper.Visibility == DemoData.DemoVisibility.Public) {
				if(!ValidateFrameworkVersionHelper.Perform("The .NET framework v{0} (SP1) or higher is required."))
					return false;
				DemoBase.DemoBaseParts.Run(demoAssembly);
				DemoTestingHelper.ProcessArgs(args);
			} else {
				DemoBase.DemoBaseParts.Run(demoAssembly);
				// Debug runs skip XBAP test preparation, and a null fixture type selects the
				// parameterless PrepareXBAPTesting overload.
				if(!debug) {
					if(fixtureTypeForXBAPTesting == null)
						DemoTestingHelper.PrepareXBAPTesting();
					else
						DemoTestingHelper.PrepareXBAPTesting(fixtureTypeForXBAPTesting);
				}
			}
			ProcessArgs(args);
			return true;
		}
		public static string StartModuleName { get; private set; }
		static void ProcessArgs(string[] args) {
			StartModuleName = Array.Find(args, arg => !arg.StartsWith("-"));
		}
	}
}
