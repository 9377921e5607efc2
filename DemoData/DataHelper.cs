/*
 * Turns a resource path into a bitmap, taking it from this assembly or from the demo assembly as
 * the flag chooses; a null or empty path gives null instead of an image.
 */
using System.Windows.Media;
using System.Windows.Media.Imaging;
using DevExpress.Xpf.Utils;

namespace DevExpress.Xpf.DemoBase.DemoData {
	public static class DataHelper {
		public static ImageSource GetImage(string path, bool fromDemoData) {
			if(string.IsNullOrEmpty(path)) return null;
			return new BitmapImage(AssemblyHelper.GetResourceUri(fromDemoData ? DemoHelper.DemoDataAssembly : DemoHelper.DemoAssembly, path));
		}
	}
}
