/*
 * Stand-in for the outside component library's themed window: a plain WPF Window.
 */
using System.Windows;

namespace DevExpress.Xpf.Core {
	public class DXWindow : Window {
	}
}
