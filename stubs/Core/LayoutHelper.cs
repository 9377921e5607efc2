/*
 * Stand-in for the outside component library's layout helper.
 */
using System.Windows;

namespace DevExpress.Xpf.Core.Native {
	public static class LayoutHelper {
		public static Rect GetRelativeElementRect(UIElement element, UIElement relativeTo) {
			return element.TransformToVisual(relativeTo).TransformBounds(new Rect(element.RenderSize));
		}
	}
}
