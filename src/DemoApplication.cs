using System;
using System.Reflection;
using System.Windows;
using System.Windows.Resources;

#if !SL
using DevExpress.Xpf.Utils.Native;
#endif
using DevExpress.Xpf.DemoBase.Helpers;
using System.Globalization;
using System.Windows.Media;
using System.Collections.Generic;

namespace DevExpress.Xpf.DemoBase {
	public abstract class DemoApplication : Application {
		protected abstract bool GetDebug();
		public DemoApplication() {
			if(!DoStartup()) {
				Shutdown();
				return;
			}
			if(DemoData.DemoHelper.Visibility == DemoData.DemoVisibility.Xbap) {
				if(CultureInfo.GetCultureInfo("en-us").NumberFormat.NumberDecimalSeparator != ".")
					StartupUri = new Uri("pack://application:,,,/DevExpress.Xpf.DemoBase.v11.1;component/DemoInterface/ErrorPage.xaml");
				else
					StartupUri = new Uri("pack://application:,,,/DevExpress.Xpf.DemoBase.v11.1;component/DemoInterface/DemoPage.xaml");
			} else {
				CreateWindow();
			}
		}
		protected virtual string GetTitle() {
			return string.Empty;
		}
		protected virtual Type GetFixtureTypeForXBAPOrSLTesting() {
			return null;
		}
		protected virtual ImageSource GetIcon() {
			return Helpers.ImageSourceHelper.GetImageSource(GetUri(GetAssembly(), "demoicon.ico", true));
		}
		protected Uri GetUri(Assembly assembly, string path, bool useFullSyntax) {
			if(useFullSyntax)
				return new Uri(string.Format("{0}/{1};component/{2}", "pack://application:,,,", Utils.AssemblyHelper.GetPartialName(assembly), path));
			else
				return new Uri(string.Format("/{0};component/{1}", Utils.AssemblyHelper.GetPartialName(assembly), path), UriKind.Relative);
		}
		protected virtual Assembly GetAssembly() {
			return GetType().Assembly;
		}
		protected virtual bool DoStartup() {
			return DemoStartup.Startup(GetArgs(), GetAssembly(), this, GetDebug(), GetFixtureTypeForXBAPOrSLTesting());
		}
		string[] GetArgs() {
			if(DemoData.DemoHelper.Visibility == DemoData.DemoVisibility.Xbap)
				return new string[0];
			List<string> args = new List<string>(Environment.GetCommandLineArgs());
			args.RemoveAt(0);
			return args.ToArray();
		}
		void CreateWindow() {
			DemoWindow window = new DemoWindow();
			window.Title = GetTitle();
			window.Icon = GetIcon();
			window.Show();
		}
	}
}
