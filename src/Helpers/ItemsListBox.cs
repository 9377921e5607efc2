/*
 * Makes this ListBox wrap each item in an ItemsListBoxItem, reusing items that already are one;
 * NavigatorListBoxItem containers are linked back to the list and selected when their content
 * matches its attached selected value.
 */
using System.Windows;
using System.Windows.Controls;
namespace DevExpress.Xpf.DemoBase.Helpers {
    public class ItemsListBox : ListBox {
        protected override DependencyObject GetContainerForItemOverride() {
            return new ItemsListBoxItem();
        }
        protected override bool IsItemItsOwnContainerOverride(object item) {
            return item is ItemsListBoxItem;
        }
        protected override void PrepareContainerForItemOverride(DependencyObject element, object item) {
            base.PrepareContainerForItemOverride(element, item);
            NavigatorListBoxItem listBoxItem = element as NavigatorListBoxItem;
            if(listBoxItem == null) return;
            listBoxItem.ParentList = this;
            // This check runs only as each container is prepared, and only ever sets IsSelected to
            // true.
            if(NavigatorBindingHelper.GetSelectedValue(this) == listBoxItem.Content) {
                listBoxItem.IsSelected = true;
            }
        }
    }
}
