/*
 * List item that holds a settable reference to its owning ListBox.
 */
using System.Windows.Controls;
using System.Windows.Threading;

namespace DevExpress.Xpf.DemoBase.Helpers {
	public class NavigatorListBoxItem : ListBoxItem {
		public ListBox ParentList { get; set; }
	}
}
