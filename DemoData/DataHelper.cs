using System;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace DevExpress.Xpf.DemoBase.DemoData {
	public static class DataHelper {
		public static ImageSource GetImage(string path, bool fromDemoData) {
			if(string.IsNullOrEmpty(path)) return null;
			string assemblyName = (fromDemoData ? DemoHelper.DemoDataAssembly : DemoHelper.DemoAssembly).GetName().Name;
			return new BitmapImage(new Uri(string.Format("pack://application:,,,/{0};component/{1}", assemblyName, path.TrimStart('/'))));
		}
	}
}
