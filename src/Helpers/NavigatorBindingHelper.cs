/*
 * Two attached properties that act as shared slots on list boxes. SelectedValue holds the item
 * chosen by the groups navigator, and HoveredValue holds the items-list entry under the pointer.
 * Both default to null and have no change callbacks, so setting them only stores the value.
 */
using System.Windows;

namespace DevExpress.Xpf.DemoBase.Helpers {
	public class NavigatorBindingHelper {
		public static readonly DependencyProperty SelectedValueProperty =
			DependencyProperty.RegisterAttached("SelectedValue", typeof(object),
			typeof(NavigatorBindingHelper), new PropertyMetadata(null));
		public static readonly DependencyProperty HoveredValueProperty =
			DependencyProperty.RegisterAttached("HoveredValue", typeof(object),
			typeof(NavigatorBindingHelper), new PropertyMetadata(null));

		public static void SetSelectedValue(DependencyObject element, object value) {
			element.SetValue(SelectedValueProperty, value);
		}
		public static object GetSelectedValue(DependencyObject element) {
			return element.GetValue(SelectedValueProperty);
		}

		public static void SetHoveredValue(DependencyObject element, object value) {
			element.SetValue(HoveredValueProperty, value);
		}
		public static object GetHoveredValue(DependencyObject element) {
			return element.GetValue(HoveredValueProperty);
		}
	}
}
