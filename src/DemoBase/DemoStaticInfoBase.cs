/*
 * Contract for fixed demo metadata: product and platform titles, logos and links, the list of demo
 * titles, and the code language.
 */
using System.Collections.Generic;
using System.Windows;
using DevExpress.Xpf.DemoBase.DemoData;

namespace DevExpress.Xpf.DemoBase.DemoBase {
	public abstract class DemoStaticInfoBase : DependencyObject {
		public string ProductTitle { get; protected set; }
		public string ProductLogo { get; protected set; }
		public string ProductSimpleLogo { get; protected set; }
		public string ProductVideoLink { get; protected set; }
		public string ProductDocumentationLink { get; protected set; }
		public string DemoCenterHomeLink { get; protected set; }
		public string DemoCenterPlatformLink { get; protected set; }
		public string DemoCenterProductLink { get; protected set; }
		public string PlatformLogo { get; protected set; }
		public string PlatformTitle { get; protected set; }
		public IList<string> DemosTitles { get; protected set; }
		public CodeLanguage CodeLanguage { get; protected set; }

		/// <summary>
		/// The shell passes the start module name and 0 here, so index 0 is used when the name
		/// matches no demo.
		/// </summary>
		public abstract int GetModuleDescriptionIndex(string name, int defaultIndex);
		/// <summary>
		/// The shell and the testing fixture both cast the returned handle to DemoDescription.
		/// </summary>
		public abstract object GetDemoHandle(int demoIndex);
		public abstract object CreateDemoModule(object demoHandle);
	}
}
