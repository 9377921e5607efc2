/*
 * Decides from command-line arguments or the browser query string whether to run a test fixture,
 * then creates that fixture and starts it against the root element. The chosen fixture type is
 * kept in a static field between the parsing step and StartTestingIfNeeded.
 */
using System;
using System.Reflection;
using System.Windows;
using System.Windows.Interop;
using DevExpress.Xpf.DemoBase.DemoBase;
using DevExpress.Xpf.DemoBase.DemoData;

namespace DevExpress.Xpf.DemoBase.DemoTesting {
	public class UnloadEventArgs : EventArgs {
		public UnloadEventArgs(object demoHandle) {
			DemoHandle = demoHandle;
		}
		public object DemoHandle { get; private set; }
	}

	public static class DemoBaseTesting {
		public static EventInstanceBase DemoModuleUnloadedEvent {
			get { return new EventInstance("DemoUnloaded", DemoBasePartsBase.Parts.DemoValuableInfo); }
		}
	}

	public static class DemoTestingHelper {
		const string TestSwitch = "-test";
		static Type fixtureType;

		public static void ProcessArgs(string[] args) {
			foreach(string arg in args) {
				// A bare "-test" picks the default fixture, and "-test:MyFixture" searches for a
				// fixture named MyFixture; later arguments override earlier ones.
				if(arg == TestSwitch)
					fixtureType = typeof(BaseDemoTestingFixture);
				else if(arg.StartsWith(TestSwitch + ":"))
					fixtureType = FindFixtureType(arg.Substring(TestSwitch.Length + 1));
			}
		}
		public static void PrepareXBAPTesting() {
			PrepareXBAPTesting(typeof(BaseDemoTestingFixture));
		}
		public static void PrepareXBAPTesting(Type type) {
			Uri source = BrowserInteropHelper.Source;
			// Matches a query parameter named test with or without a value, so both "?test=1&x=2"
			// and "?test" select the fixture.
			if(source != null && Array.Exists(source.Query.TrimStart('?').Split('&'), parameter => parameter.Split('=')[0] == "test"))
				fixtureType = type;
		}
		public static void StartTestingIfNeeded(FrameworkElement rootElement) {
			if(fixtureType == null) return;
			// The fixture type needs a public parameterless constructor.
			BaseTestingFixture fixture = (BaseTestingFixture)Activator.CreateInstance(fixtureType);
			// Cleared so that a later call does not start a second fixture.
			fixtureType = null;
			fixture.Start(rootElement);
		}
		static Type FindFixtureType(string name) {
			foreach(Assembly assembly in new Assembly[] { typeof(DemoTestingHelper).Assembly, DemoHelper.DemoAssembly }) {
				if(assembly == null) continue;
				// Matches by short or full name, searching this assembly first and then the demo
				// assembly; a name that matches nothing throws.
				foreach(Type type in assembly.GetTypes())
					if(typeof(BaseTestingFixture).IsAssignableFrom(type) && (type.Name == name || type.FullName == name))
						return type;
			}
			throw new ArgumentException("Unknown testing fixture: " + name);
		}
	}
}
