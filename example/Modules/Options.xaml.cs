/*
 * Code-behind for a XAML demo module that has an options panel.
 */
using DevExpress.Xpf.DemoBase.Layout;

namespace DemoBaseExample.Modules {
	public partial class Options {
		public Options() {
			InitializeComponent();
			// Must come after InitializeComponent, which assigns optionsPanel from the XAML.
			CenterLayoutControl.SetDeattachablePanel(this, optionsPanel);
		}
	}
}
