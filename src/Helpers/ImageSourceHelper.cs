/*
 * Turns a URI into a WPF image source by decoding it as a bitmap frame.
 */
using System;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace DevExpress.Xpf.DemoBase.Helpers {
	public static class ImageSourceHelper {
		public static ImageSource GetImageSource(Uri uri) {
			return BitmapFrame.Create(uri);
		}
	}
}
