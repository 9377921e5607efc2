/*
 * A demo module that shows a single centered welcome line inside a DemoModuleControl, with no
 * description and no interaction.
 */
using System.Windows;
using System.Windows.Controls;
using DevExpress.Xpf.DemoBase;

namespace DemoBaseExample.Modules {
	public class Welcome : DemoModule {
		public Welcome() {
			Content = new DemoModuleControl() {
				Content = new TextBlock() {
					Text = "Welcome to the example demo program.",
					FontSize = 24,
					HorizontalAlignment = HorizontalAlignment.Center,
					VerticalAlignment = VerticalAlignment.Center
				}
			};
		}
	}
}
