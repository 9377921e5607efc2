/*
 * Defines a ContentControl subclass that adds no members of its own; its only behavior is passing
 * its own type to SetDefaultStyleKey when it is constructed.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Windows.Controls.Primitives;
using System.Windows.Markup;
using DevExpress.Xpf.DemoBase.DemoData;
using DevExpress.Xpf.Utils;
using System.Windows.Automation.Peers;
namespace DevExpress.Xpf.DemoBase {
    public class DemoContentControl : ContentControl {

		public DemoContentControl() {
			this.SetDefaultStyleKey(typeof(DemoContentControl));
		}
    }
}
