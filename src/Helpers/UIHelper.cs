/*
 * Small visual-tree utilities: where an element's top-left corner lies relative to another
 * element, a bitmap snapshot of a rendered element, and whether a visual is attached to a
 * presentation source.
 */
using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace DevExpress.Xpf.DemoBase.Helpers {
	public static class UIHelper {
		public static Point GetPosition(UIElement element, UIElement relativeTo) {
			return element.TranslatePoint(new Point(0, 0), relativeTo);
		}
		public static ImageSource GetScreenshot(FrameworkElement element) {
			// Sizes round up, so a 10.2 by 5 element gives an 11 by 5 bitmap. An unmeasured or
			// zero-sized element returns null before any bitmap is made.
			int width = (int)Math.Ceiling(element.ActualWidth), height = (int)Math.Ceiling(element.ActualHeight);
			if(width <= 0 || height <= 0) return null;
			// At 96 dpi, one bitmap pixel matches one device-independent unit.
			RenderTargetBitmap bitmap = new RenderTargetBitmap(width, height, 96, 96, PixelFormats.Pbgra32);
			bitmap.Render(element);
			return bitmap;
		}
		public static bool IsInVisualTree(this Visual element) {
			return PresentationSource.FromVisual(element) != null;
		}
	}
}
