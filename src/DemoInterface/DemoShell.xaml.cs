/*
 * Main demo UI: a navigator listing demos grouped by module group, previous and next buttons, view
 * and layout toggles, and an animated center area. A switch runs in stages. ChangeDemo checks
 * CanLeave and asks the layout to slide the current demo out, then OnCenterGone loads the stored
 * index. OnDemoLoaded updates the title and the selection and slides the center back in, and
 * OnCenterCame tells the demo it has appeared. All state lives in the shared static and valuable
 * info objects, which DemoBaseParts.Run must create first.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows;
using System.Windows.Data;
using System.Windows.Interop;
using System.Windows.Navigation;
using DevExpress.Xpf.DemoBase.DemoBase;
using DevExpress.Xpf.DemoBase.DemoData;
using DevExpress.Xpf.DemoBase.Helpers;

namespace DevExpress.Xpf.DemoBase.DemoInterface {
	public partial class DemoShell {
		/// <summary>
		/// The cast requires the concrete DemoStaticInfo, whose DemoList and single-argument index
		/// lookup the shell uses.
		/// </summary>
		readonly DemoStaticInfo staticInfo = (DemoStaticInfo)DemoBasePartsBase.Parts.DemoStaticInfo;
		readonly DemoValuableInfoBase valuableInfo = DemoBasePartsBase.Parts.DemoValuableInfo;
		ToolbarRadioItem selectedViewItem;
		/// <summary>
		/// Holds the target index between the start of the slide-out and OnCenterGone.
		/// </summary>
		int nextDemoIndex;

		public DemoShell() {
			// Set before InitializeComponent so the XAML bindings resolve against the valuable
			// info from the start.
			DataContext = valuableInfo;
			InitializeComponent();
			codeItem.Content = staticInfo.CodeLanguage == CodeLanguage.CSharp ? "Code" : "VB";
			selectedViewItem = demoItem;
			ListCollectionView demos = new ListCollectionView(staticInfo.DemoList);
			demos.GroupDescriptions.Add(new PropertyGroupDescription("ModuleGroup"));
			navigator.ItemsSource = demos;
			// SelectedValue has no changed event, so a property descriptor watches it instead.
			DependencyPropertyDescriptor.FromProperty(CollectionViewNavigator.SelectedValueProperty, typeof(CollectionViewNavigator)).AddValueChanged(navigator, OnNavigatorSelectedValueChanged);
			valuableInfo.DemoUnloaded += OnDemoUnloaded;
			valuableInfo.DemoLoaded += OnDemoLoaded;
		}

		void OnLoaded(object sender, RoutedEventArgs e) {
			// Unsubscribes at once so that loading the element again does not reset the selection
			// to the start demo.
			Loaded -= OnLoaded;
			// A null start module name becomes an empty string, and index 0 is the fallback when
			// no module matches.
			navigator.SelectedValue = staticInfo.GetDemoHandle(staticInfo.GetModuleDescriptionIndex(DemoStartup.StartModuleName ?? string.Empty, 0));
		}
		void OnNavigatorSelectedValueChanged(object sender, EventArgs e) {
			DemoDescription demo = navigator.SelectedValue as DemoDescription;
			// When OnDemoLoaded selects the demo that is already loaded, ChangeDemo receives the
			// current index and returns without doing anything.
			if(demo != null)
				ChangeDemo(staticInfo.GetModuleDescriptionIndex(demo), Direction.Back);
		}
		void OnPreviousClick(object sender, RoutedEventArgs e) {
			ChangeDemo(valuableInfo.DemoIndex - 1, Direction.Right);
		}
		void OnNextClick(object sender, RoutedEventArgs e) {
			ChangeDemo(valuableInfo.DemoIndex + 1, Direction.Left);
		}
		void ChangeDemo(int demoIndex, Direction direction) {
			// A repeat of the current index, or a module that refuses to leave, cancels the switch
			// before any animation starts.
			if(demoIndex == valuableInfo.DemoIndex || !valuableInfo.CanLeave()) return;
			nextDemoIndex = demoIndex;
			mainLayout.GoneCenter(direction);
		}
		void OnCenterGone(object sender, EventArgs e) {
			valuableInfo.LoadDemo(nextDemoIndex);
		}
		void OnDemoUnloaded(object sender, EventArgs e) {
			TextBoxAnimationHelper.SetFadableText(demoTitle, null);
			// Resets the toolbar to the demo view so the next demo does not open on code or XAML.
			if(selectedViewItem != demoItem) {
				selectedViewItem = demoItem;
				toolbar.SelectRadioItem(demoItem, false);
			}
		}
		void OnDemoLoaded(object sender, EventArgs e) {
			DemoDescription demo = (DemoDescription)staticInfo.GetDemoHandle(valuableInfo.DemoIndex);
			if(demo != null) {
				TextBoxAnimationHelper.SetFadableText(demoTitle, demo.Title);
				// Keeps the navigator in step when the change came from the previous or next
				// button.
				navigator.SelectedValue = demo;
			}
			mainLayout.CameCenter();
		}
		void OnCenterCame(object sender, EventArgs e) {
			valuableInfo.RaiseDemoAppear();
		}
		void OnViewSelected(object sender, EventArgs e) {
			selectedViewItem = (ToolbarRadioItem)sender;
			valuableInfo.DemoModuleView = sender == codeItem ? DemoModuleView.Code : sender == xamlItem ? DemoModuleView.Xaml : DemoModuleView.Demo;
		}
		void OnAboutClick(object sender, EventArgs e) {
			valuableInfo.IsAboutShown = !valuableInfo.IsAboutShown;
		}
		void OnRightToLeftClick(object sender, EventArgs e) {
			valuableInfo.DemoFlowDirection = valuableInfo.DemoFlowDirection == FlowDirection.LeftToRight ? FlowDirection.RightToLeft : FlowDirection.LeftToRight;
		}
		void OnMaximizeClick(object sender, EventArgs e) {
			mainLayout.Maximized = !mainLayout.Maximized;
		}
		void OnHyperlinkRequestNavigate(object sender, RequestNavigateEventArgs e) {
			// Inside a browser the host handles navigation, so the event is left unhandled.
			if(BrowserInteropHelper.IsBrowserHosted) return;
			// Outside a browser the link opens with the system's default handler.
			Process.Start(e.Uri.AbsoluteUri);
			e.Handled = true;
		}
	}
}
