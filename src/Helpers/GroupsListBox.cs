/*
 * Makes this ListBox wrap each item in a GroupListBoxItem, reusing items that already are one, and
 * links each NavigatorListBoxItem container back to the list.
 */
using System.Windows;
using System.Windows.Controls;
namespace DevExpress.Xpf.DemoBase.Helpers {
    public class GroupsListBox : ListBox {
        protected override DependencyObject GetContainerForItemOverride() {
            return new GroupListBoxItem();
        }
        protected override bool IsItemItsOwnContainerOverride(object item) {
            return item is GroupListBoxItem;
        }
        protected override void PrepareContainerForItemOverride(DependencyObject element, object item) {
            base.PrepareContainerForItemOverride(element, item);
            NavigatorListBoxItem listBoxItem = element as NavigatorListBoxItem;
            // Containers of any other type keep only the base class preparation.
            if(listBoxItem == null) return;
            listBoxItem.ParentList = this;
        }
    }
}
