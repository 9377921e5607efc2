/*
 * A wrapping text block whose text binds to the Description property of its DataContext, such as a
 * ProductDemoModuleInfo.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace DevExpress.Xpf.DemoBase.DemoData {
	public class DocumentPresenter : TextBlock {
		public DocumentPresenter() {
			TextWrapping = TextWrapping.Wrap;
			SetBinding(TextProperty, new Binding("Description"));
		}
	}
}
