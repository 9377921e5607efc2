/*
 * Loads, swaps and tears down the demo module shown for the selected demo index, and keeps the
 * shared UI state in step with it. LoadDemo wraps the requested index, tears down the current
 * module through DisappearDemo, then passes AppearDemo to BackgroundHelper.DoInBackground, which
 * builds the next module. A module is reached only through CurrentDemoModule, so every handler
 * returns early while it is null. The module's Loaded event and its description-book events write
 * the view, About and flow-direction properties. They are unsubscribed before the module is
 * dropped.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using DevExpress.Xpf.DemoBase.DemoBase;
using DevExpress.Xpf.DemoBase.DemoData;
using DevExpress.Xpf.DemoBase.Helpers;

namespace DevExpress.Xpf.DemoBase.DemoInterface {
    public class DemoValuableInfo : DemoBase.DemoValuableInfoBase{
		public DemoValuableInfo() {
			System.Windows.Data.BindingOperations.SetBinding(this, IsRTLSupportedProperty, new System.Windows.Data.Binding("DemoDescription.SupportsRightToLeft") { Source = this, Mode = System.Windows.Data.BindingMode.OneWay });
		}
		/// <summary>
		/// Index of the demo being replaced. It starts at -1, so the first LoadDemo raises no
		/// unload.
		/// </summary>
		int oldDemoIndex = -1;
		public DemoModule CurrentDemoModule { get { return DemoModule as DemoModule; } set { DemoModule = value; } }
		public override void LoadDemo(int demoIndex) {
			oldDemoIndex = DemoIndex;
			// Wraps the index into range. With 5 titles, -1 becomes (-1+5)%5 = 4 and 5 becomes
			// 10%5 = 0, so stepping past either end cycles around.
			DemoIndex = (demoIndex + Parts.DemoStaticInfo.DemosTitles.Count) % Parts.DemoStaticInfo.DemosTitles.Count;
			DisappearDemo();
			BackgroundHelper.DoInBackground(null, AppearDemo);
		}
		public override bool CanLeave() {
			// With no module loaded, leaving is always allowed.
			return CurrentDemoModule == null || CurrentDemoModule.CanLeave();
		}
		public override void RaiseDemoAppear() {
			base.RaiseDemoAppear();
			if (CurrentDemoModule == null) return;
			// Book handlers are attached here, on appear, and detached in DisappearDemo.
			SubscribeToBookEvents();
			CurrentDemoModule.RaiseModuleAppear();
		}
		protected override void RaiseIsAboutShownChanged(DependencyPropertyChangedEventArgs e) {
			base.RaiseIsAboutShownChanged(e);
			if (CurrentDemoModule == null) return;
			// ShowHideDescription toggles, so it is called only when the book's state differs from
			// the new IsAboutShown value.
			if ((bool)e.NewValue && CurrentDemoModule.DemoModuleControl.IsDescriptionBookClosed)
				CurrentDemoModule.DemoModuleControl.ShowHideDescription();
			if (!(bool)e.NewValue && CurrentDemoModule.DemoModuleControl.IsDescriptionBookOpened)
				CurrentDemoModule.DemoModuleControl.ShowHideDescription();
		}
		protected override void RaiseDemoModuleViewChanged(DependencyPropertyChangedEventArgs e) {
			if (CurrentDemoModule == null) return;
			// Switching views always hides the About panel first.
			IsAboutShown = false;
			switch ((DemoModuleView)e.NewValue) {
				case DemoModuleView.Code:
					CurrentDemoModule.DemoModuleControl.ShowCode();
					break;
				case DemoModuleView.Xaml:
					CurrentDemoModule.DemoModuleControl.ShowXaml();
					break;
				// Any value other than Code or Xaml falls back to the live demo.
				default:
					CurrentDemoModule.DemoModuleControl.ShowDemo();
					break;
			}
			base.RaiseDemoModuleViewChanged(e);
		}
		protected override void RaiseDemoFlowDirectionChanged(DependencyPropertyChangedEventArgs e) {
			if (CurrentDemoModule == null) return;
			FlowDirection direction = (FlowDirection)e.NewValue;
			// Only the module control's Content is mirrored, not the whole module.
			CurrentDemoModule.DemoModuleControl.Content.FlowDirection = direction;
		}
		void DisappearDemo() {
			// The module is captured first because CurrentDemoModule is cleared below, yet the old
			// module must still be cleared and notified.
			DemoModule oldDemoModule = CurrentDemoModule;
			if (CurrentDemoModule != null) {
				CurrentDemoModule.RaiseBeforeModuleDisappear();
				// This must run before CurrentDemoModule is nulled, because
				// UnsubscribeFromBookEvents finds the book through CurrentDemoModule.
				UnsubscribeDemoModuleEvents(CurrentDemoModule);
				CurrentDemoModule = null;
				// These resets happen while CurrentDemoModule is null, so the view-change handler
				// returns at its null check instead of driving the departing control.
				DemoModuleView = DemoModuleView.Demo;
				IsAboutShown = false;
			}
			if (oldDemoModule != null) {
				oldDemoModule.Clear();
				oldDemoModule.RaiseAfterModuleDisappear();
			}
			if (oldDemoIndex >= 0)
			   RaiseDemoUnloaded(Parts.DemoStaticInfo.GetDemoHandle(oldDemoIndex));
		}
		void AppearDemo() {
			try {
				DemoDescription description = (DemoDescription)Parts.DemoStaticInfo.GetDemoHandle(DemoIndex);
				DemoModule demoModule = (DemoModule)Parts.DemoStaticInfo.CreateDemoModule(description);
				// Loaded is hooked before the module is assigned to DemoModule, so the handler is
				// in place when the module is set.
				SubscribeDemoModuleEvents(demoModule);
				DemoDescription = description;
				DemoModule = demoModule;
				DemoDescriptionRowsCount = demoModule.GetDescriptionRowsCount();
				PanelTopText = demoModule.DemoModuleControl.OptionsTopText;
			} catch (Exception exc) {
				ShowErrorInDemoModule(exc);
			}
		}
		void ShowErrorInDemoModule(Exception e) {
			DemoModule = new TextBlock() {
				Foreground = new SolidColorBrush(Colors.Yellow),
				Text = ExceptionHelper.GetMessage(e)
			};
			RaiseDemoLoaded(e);
		}
		void UnsubscribeDemoModuleEvents(DemoModule demoModule) {
			demoModule.Loaded -= OnDemoModuleLoaded;
			UnsubscribeFromBookEvents();
		}
		void SubscribeDemoModuleEvents(DemoModule demoModule) {
			demoModule.Loaded += OnDemoModuleLoaded;
		}
		void OnDemoModuleLoaded(object sender, RoutedEventArgs e) {
			// Each newly loaded module starts left-to-right, whatever direction the previous demo
			// used.
			DemoFlowDirection = FlowDirection.LeftToRight;
			// A null argument marks a load without error, unlike ShowErrorInDemoModule, which
			// passes the exception.
			BackgroundHelper.DoInBackground(null, () => RaiseDemoLoaded(null));
		}
		void SubscribeToBookEvents() {
			if (CurrentDemoModule == null || CurrentDemoModule.DemoModuleControl.DescriptionBook == null) return;
			CurrentDemoModule.DemoModuleControl.DescriptionBook.Opened += OnBookOpenedOrClosed;
			CurrentDemoModule.DemoModuleControl.DescriptionBook.Closed += OnBookOpenedOrClosed;
			CurrentDemoModule.DemoModuleControl.DescriptionBook.BeforeOpen += OnBookBeforeOpen;
			CurrentDemoModule.DemoModuleControl.DescriptionBook.BeforeClose += OnBookBeforeClose;
		}
		void UnsubscribeFromBookEvents() {
			if (CurrentDemoModule == null || CurrentDemoModule.DemoModuleControl.DescriptionBook == null) return;
			CurrentDemoModule.DemoModuleControl.DescriptionBook.Opened -= OnBookOpenedOrClosed;
			CurrentDemoModule.DemoModuleControl.DescriptionBook.Closed -= OnBookOpenedOrClosed;
			CurrentDemoModule.DemoModuleControl.DescriptionBook.BeforeOpen -= OnBookBeforeOpen;
			CurrentDemoModule.DemoModuleControl.DescriptionBook.BeforeClose -= OnBookBeforeClose;
		}
		void OnBookOpenedOrClosed(object sender, EventArgs eventArgs) {
			// IsAboutNotInProgress is false from BeforeOpen or BeforeClose until Opened or Closed
			// fires.
			IsAboutNotInProgress = true;
		}
		void OnBookBeforeClose(object sender, EventArgs eventArgs) {
			// A book that closes on its own also clears IsAboutShown, so the flag follows the
			// visible state.
			if (IsAboutShown) IsAboutShown = false;
			IsAboutNotInProgress = false;
		}
		void OnBookBeforeOpen(object sender, EventArgs eventArgs) {
			IsAboutNotInProgress = false;
		}
    }
}
