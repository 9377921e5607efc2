/*
 * Base control for toolbar entries; Toolbar assigns the owner during initialization.
 */
using System.Windows;
using System.Windows.Controls;

namespace DevExpress.Xpf.DemoBase.Helpers {
	public class ToolbarItemBase : Control {
		public Toolbar Toolbar { get; internal set; }
		public ToolbarItemAlignment ToolbarAlignment { get; set; }
	}
}
