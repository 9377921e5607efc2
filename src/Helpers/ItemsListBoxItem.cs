/*
 * List item that reports itself as its parent list's HoveredValue while the pointer is over it.
 */
using System.Windows.Input;
using System.Windows.Controls;

namespace DevExpress.Xpf.DemoBase.Helpers {
	public class ItemsListBoxItem : NavigatorListBoxItem {
		public ItemsListBoxItem() {
			DefaultStyleKey = typeof(ItemsListBoxItem);
		}
		protected override void OnMouseEnter(MouseEventArgs e) {
			base.OnMouseEnter(e);
			NavigatorBindingHelper.SetHoveredValue(ParentList, this);
		}
		protected override void OnMouseLeave(MouseEventArgs e) {
			base.OnMouseLeave(e);
			// Clears the value only if it still holds this item, so a newer hover is not wiped.
			if (NavigatorBindingHelper.GetHoveredValue(ParentList) == this)
				NavigatorBindingHelper.SetHoveredValue(ParentList, null);
		}
	}
}
