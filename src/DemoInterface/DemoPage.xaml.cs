/*
 * Hosts the demo's main control as a browser page. On construction it fills its content and hides
 * the navigation bar of any NavigationWindow the application navigates in. Once loaded, it hands
 * itself to the testing helper.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Controls.Primitives;
using System.Windows.Navigation;

using DevExpress.Xpf.DemoBase.DemoData;

namespace DevExpress.Xpf.DemoBase {
	/// <summary>
	/// This class represents the page control that is shown in the Xbap version's browser window.
	/// </summary>
	public partial class DemoPage : Page  {
		static DemoPage() {
			// Keying the default style on DemoPage makes WPF look up a theme style for this type
			// rather than using the Page style.
			FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(DemoPage), new FrameworkPropertyMetadata(typeof(DemoPage)));
		}

		/// <summary>
		/// Creates a new instance of the <see cref="DemoPage"/> class.
		/// </summary>
		public DemoPage() {
			InitializeComponent();
			Application.Current.Navigated += OnCurrentApplicationNavigated;
			this.Content = DemoBase.DemoBaseParts.GetMainControl();
			this.Loaded += OnLoaded;
		}

		void OnCurrentApplicationNavigated(object sender, NavigationEventArgs e) {
			NavigationWindow navigationWindow = e.Navigator as NavigationWindow;
			if (navigationWindow != null)
				navigationWindow.ShowsNavigationUI = false;
		}
		void OnLoaded(object sender, RoutedEventArgs e) {
			DevExpress.Xpf.DemoBase.DemoTesting.DemoTestingHelper.StartTestingIfNeeded(this);
		}
	}
}
