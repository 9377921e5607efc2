/*
 * Stand-in for the outside component library's pixel snapper: an element that shifts itself by the
 * offset its subclass computes, relative to its top visual ancestor.
 */
using System.Windows;
using System.Windows.Media;

namespace DevExpress.Xpf.Core.Internal {
	public class PixelSnapperBase : FrameworkElement {
		protected UIElement TopElement {
			get {
				DependencyObject current = this;
				DependencyObject parent;
				while((parent = VisualTreeHelper.GetParent(current)) != null)
					current = parent;
				return current as UIElement;
			}
		}
		protected virtual Point GetCorrectedRenderOffset() {
			return new Point(0, 0);
		}
		protected void UpdateRenderOffset() {
			Point offset = GetCorrectedRenderOffset();
			RenderTransform = new TranslateTransform(offset.X, offset.Y);
		}
	}
}
