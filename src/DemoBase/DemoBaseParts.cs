/*
 * Holds the one shared set of demo parts in a static property. Run fills that property from the
 * demo assembly, and it must be called before DemoShell or a testing fixture reads the parts.
 */
using System.Reflection;
using System.Windows;
using DevExpress.Xpf.DemoBase.DemoInterface;

namespace DevExpress.Xpf.DemoBase.DemoBase {
	public class DemoBasePartsBase {
		public static DemoBasePartsBase Parts { get; protected set; }
		public DemoStaticInfoBase DemoStaticInfo { get; protected set; }
		public DemoValuableInfoBase DemoValuableInfo { get; protected set; }
	}

	public class DemoBaseParts : DemoBasePartsBase {
		public static void Run(Assembly demoAssembly) {
			Parts = new DemoBaseParts() {
				DemoStaticInfo = new DemoStaticInfo(demoAssembly, null, null),
				DemoValuableInfo = new DemoValuableInfo()
			};
		}
		/// <summary>
		/// Builds a new shell on every call.
		/// </summary>
		public static FrameworkElement GetMainControl() {
			return new DemoShell();
		}
	}
}
