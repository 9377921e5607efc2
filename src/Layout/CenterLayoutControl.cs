/*
 * Hosts a main content area and a side panel whose visible content is an element attached to the
 * main content, then sizes and shifts that element so it sits over the template's panel border.
 * The constructor binds the private PanelContent to MainContent's DeattachablePanel attached
 * value. When that value changes, size tracking moves to the new element, and the element takes
 * Opacity, IsHitTestVisible and Visibility from the template's Panel element. Size changes of the
 * control, the panel border, the main content border and the panel content all lead to
 * UpdatePanel, which recomputes a translate offset. Boolean show and hide flags start storyboards,
 * and Maximized saves those flags and later restores them.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Shapes;
using System.Windows.Media.Animation;
using System.Windows.Media;
using DevExpress.Xpf.DemoBase.Helpers;
using DevExpress.Xpf.DemoBase.DemoData;
using DevExpress.Xpf.Core;
using System.Windows.Data;

namespace DevExpress.Xpf.DemoBase.Layout {
	public class CenterLayoutControl : UniversalControl, IMaximized {
		#region Dependency Properties

		/// <summary>
		/// Attached to the element placed in MainContent, it holds the element that is pulled out
		/// and shown as the panel content; the constructor's binding reads it from there.
		/// </summary>
		public static readonly DependencyProperty DeattachablePanelProperty = DependencyProperty.RegisterAttached("DeattachablePanel",
			typeof(FrameworkElement), typeof(CenterLayoutControl), new PropertyMetadata(null));
		/// <summary>
		/// Also attached to MainContent; the element found here gets a negative left margin equal
		/// to the panel content width, so it shifts left by that width.
		/// </summary>
		public static readonly DependencyProperty GeneralPartProperty = DependencyProperty.RegisterAttached("GeneralPart", 
			typeof(FrameworkElement), typeof(CenterLayoutControl), new PropertyMetadata(null));
		public static readonly DependencyProperty MainContentProperty = DependencyProperty.Register("MainContent",
			typeof(FrameworkElement), typeof(CenterLayoutControl), new PropertyMetadata(null));
		public static readonly DependencyProperty HeaderContentProperty = DependencyProperty.Register("HeaderContent",
			typeof(object), typeof(CenterLayoutControl), new PropertyMetadata(null));
		public static readonly DependencyProperty BarContentProperty = DependencyProperty.Register("BarContent",
			typeof(object), typeof(CenterLayoutControl), new PropertyMetadata(null));
		public static readonly DependencyProperty AdditionalContentProperty = DependencyProperty.Register("AdditionalContent",
			typeof(object), typeof(CenterLayoutControl), new PropertyMetadata(null));
		public static readonly DependencyProperty AdditionalContentButtonProperty = DependencyProperty.Register("AdditionalContentButton",
			typeof(object), typeof(CenterLayoutControl), new PropertyMetadata(null));
		public static readonly DependencyProperty PanelButtonProperty = DependencyProperty.Register("PanelButton",
			typeof(object), typeof(CenterLayoutControl), new PropertyMetadata(null));
		public static readonly DependencyProperty PanelHeaderContentProperty = DependencyProperty.Register("PanelHeaderContent",
			typeof(object), typeof(CenterLayoutControl), new PropertyMetadata(null));
		/// <summary>
		/// A change removes the panel border's height cap so the border can take a new height,
		/// which OnPanelBorderSizeChanged then caps again.
		/// </summary>
		public static readonly DependencyProperty PanelHeaderVisibilityProperty = DependencyProperty.Register("PanelHeaderVisibility",
			typeof(Visibility), typeof(CenterLayoutControl), new PropertyMetadata(Visibility.Visible, (d, e) => ((CenterLayoutControl) d).RaisePanelHeaderVisibilityChanged(e)));
		/// <summary>
		/// The PanelIsShown and AdditionalContentIsShown callbacks start these four storyboards
		/// against this control. Both storyboards of a pair must be set before either flag changes,
		/// because the callback stops both of them without checking.
		/// </summary>
		public static readonly DependencyProperty ShowAdditionalContentStoryboardProperty = StoryboardProperty.Register(
			"ShowAdditionalContentStoryboard", typeof(CenterLayoutControl), null);
		public static readonly DependencyProperty HideAdditionalContentStoryboardProperty = StoryboardProperty.Register(
			"HideAdditionalContentStoryboard", typeof(CenterLayoutControl), null);
		public static readonly DependencyProperty ShowPanelStoryboardProperty = StoryboardProperty.Register(
			"ShowPanelStoryboard", typeof(CenterLayoutControl), null);
		public static readonly DependencyProperty HidePanelStoryboardProperty = StoryboardProperty.Register(
			"HidePanelStoryboard", typeof(CenterLayoutControl), null);
		public static readonly DependencyProperty PanelExpandFactorProperty = DependencyProperty.Register("PanelExpandFactor",
			typeof(double), typeof(CenterLayoutControl), new PropertyMetadata(1d, (d, e) => ((CenterLayoutControl) d).RaisePanelExpandFactorChanged(e)));
		public static readonly DependencyProperty AdditionalContentExpandFactorProperty = DependencyProperty.Register("AdditionalContentExpandFactor",
			typeof(double), typeof(CenterLayoutControl), new PropertyMetadata(0d, (d, e) => ((CenterLayoutControl) d).RaiseAdditionalContentExpandFactorChanged(e)));
		/// <summary>
		/// Turning it on forces the panel visible and the additional content hidden, and keeps
		/// their earlier values for when it is turned off.
		/// </summary>
		public static readonly DependencyProperty MaximizedProperty = DependencyProperty.Register("Maximized", typeof(bool), typeof(CenterLayoutControl), 
			new PropertyMetadata(false, (d, e) => ((CenterLayoutControl) d).RaiseMaximizedChanged(e)));
		public static readonly DependencyProperty AdditionalContentIsShownProperty = DependencyProperty.Register("AdditionalContentIsShown", typeof(bool), typeof(CenterLayoutControl), 
			new PropertyMetadata(false, (d, e) => ((CenterLayoutControl) d).RaiseAdditionalContentIsShownChanged(e)));
		/// <summary>
		/// Defaults to true, so the panel starts shown; each change plays ShowPanelStoryboard or
		/// HidePanelStoryboard.
		/// </summary>
		public static readonly DependencyProperty PanelIsShownProperty = DependencyProperty.Register("PanelIsShown", typeof(bool), typeof(CenterLayoutControl), 
			new PropertyMetadata(true, (d, e) => ((CenterLayoutControl) d).RaisePanelIsShownChanged(e)));
		/// <summary>
		/// Private and filled only through the constructor's binding; its callback moves the size
		/// handler from the old element to the new one.
		/// </summary>
		private static readonly DependencyProperty PanelContentProperty = DependencyProperty.Register("PanelContent", typeof(FrameworkElement), typeof(CenterLayoutControl), 
			new PropertyMetadata(null, (d, e) => ((CenterLayoutControl) d).RaisePanelContentChanged(e)));
		public static void SetDeattachablePanel(FrameworkElement fe, FrameworkElement panel) {
			fe.SetValue(DeattachablePanelProperty, panel);
		}
		public static FrameworkElement GetDeattachablePanel(FrameworkElement fe) {
			return (FrameworkElement) fe.GetValue(DeattachablePanelProperty);
		}
		public static void SetGeneralPart(FrameworkElement fe, FrameworkElement panel) {
			fe.SetValue(GeneralPartProperty, panel);
		}
		public static FrameworkElement GetGeneralPart(FrameworkElement fe) {
			return (FrameworkElement) fe.GetValue(GeneralPartProperty);
		}

		#endregion

		#region Fields

		/// <summary>
		/// Template parts fetched in OnApplyTemplateOverride; they stay null until the template is
		/// applied, which is why several methods check for null first.
		/// </summary>
		FrameworkElement mainContentBorder, panel, panelBorder, panelContentContainer;
		/// <summary>
		/// Panel and additional-content flags saved when Maximized turns on and written back when
		/// it turns off.
		/// </summary>
		bool restoredPanelState;
		bool restoredAdditionalContentState;

		#endregion

		#region ctor

		public CenterLayoutControl() {
			DefaultStyleKey = typeof(CenterLayoutControl);
			SizeChanged += OnSizeChanged;

			// Path (0).(1) reads MainContent first and then its DeattachablePanel attached value,
			// so PanelContent follows changes to either one. It is null when MainContent is null
			// or has no attached panel.
			Binding binding = new Binding() {
				Path = new PropertyPath("(0).(1)", MainContentProperty, DeattachablePanelProperty),
				Source = this
			};
			SetBinding(PanelContentProperty, binding);
		}

		#endregion

		#region Properties

		public FrameworkElement MainContent {
			get { return (FrameworkElement) GetValue(MainContentProperty); }
			set { SetValue(MainContentProperty, value); }
		}
		public object HeaderContent {
			get { return GetValue(HeaderContentProperty); }
			set { SetValue(HeaderContentProperty, value); }
		}
		public object BarContent {
			get { return GetValue(BarContentProperty); }
			set { SetValue(BarContentProperty, value); }
		}
		public object AdditionalContent {
			get { return GetValue(AdditionalContentProperty); }
			set { SetValue(AdditionalContentProperty, value); }
		}
		public object AdditionalContentButton {
			get { return GetValue(AdditionalContentButtonProperty); }
			set { SetValue(AdditionalContentButtonProperty, value); }
		}
		public object PanelButton {
			get { return GetValue(PanelButtonProperty); }
			set { SetValue(PanelButtonProperty, value); }
		}
		public object PanelHeaderContent {
			get { return GetValue(PanelHeaderContentProperty); }
			set { SetValue(PanelHeaderContentProperty, value); }
		}
		public Visibility PanelHeaderVisibility {
			get { return (Visibility) GetValue(PanelHeaderVisibilityProperty); }
			set { SetValue(PanelHeaderVisibilityProperty, value); }
		}
		public Storyboard ShowAdditionalContentStoryboard {
			get { return (Storyboard) GetValue(ShowAdditionalContentStoryboardProperty); }
			set { SetValue(ShowAdditionalContentStoryboardProperty, value); }
		}
		public Storyboard HideAdditionalContentStoryboard {
			get { return (Storyboard) GetValue(HideAdditionalContentStoryboardProperty); }
			set { SetValue(HideAdditionalContentStoryboardProperty, value); }
		}
		public Storyboard ShowPanelStoryboard {
			get { return (Storyboard) GetValue(ShowPanelStoryboardProperty); }
			set { SetValue(ShowPanelStoryboardProperty, value); }
		}
		public Storyboard HidePanelStoryboard {
			get { return (Storyboard) GetValue(HidePanelStoryboardProperty); }
			set { SetValue(HidePanelStoryboardProperty, value); }
		}
		public double PanelExpandFactor {
			get { return (double) GetValue(PanelExpandFactorProperty); }
			internal set { SetValue(PanelExpandFactorProperty, value); }
		}
		public double AdditionalContentExpandFactor {
			get { return (double) GetValue(AdditionalContentExpandFactorProperty); }
			internal set { SetValue(AdditionalContentExpandFactorProperty, value); }
		}
		public bool Maximized {
			get { return (bool) GetValue(MaximizedProperty); }
			set { SetValue(MaximizedProperty, value); }
		}
		public bool AdditionalContentIsShown {
			get { return (bool) GetValue(AdditionalContentIsShownProperty); }
			set { SetValue(AdditionalContentIsShownProperty, value); }
		}
		public bool PanelIsShown {
			get { return (bool) GetValue(PanelIsShownProperty); }
			set { SetValue(PanelIsShownProperty, value); }
		}
		FrameworkElement PanelContent {
			get { return (FrameworkElement) GetValue(PanelContentProperty); }
			set { SetValue(PanelContentProperty, value); }
		}

		#endregion

		#region Prop Changed Callbacks

		/// <summary>
		/// Both storyboards are stopped before the chosen one begins, so a show and a hide never
		/// run together when the flag flips quickly; targeting this control lets animations without
		/// their own target act on it.
		/// </summary>
		void RaiseAdditionalContentIsShownChanged(DependencyPropertyChangedEventArgs e) {
			ShowAdditionalContentStoryboard.Stop();
			HideAdditionalContentStoryboard.Stop();
			Storyboard storyboard = (bool) e.NewValue ? ShowAdditionalContentStoryboard : HideAdditionalContentStoryboard;
			Storyboard.SetTarget(storyboard, this);
			storyboard.Begin();
		}
		/// <summary>
		/// Uses the same stop-then-begin order as the additional-content callback, with the panel
		/// storyboards.
		/// </summary>
		void RaisePanelIsShownChanged(DependencyPropertyChangedEventArgs e) {
			ShowPanelStoryboard.Stop();
			HidePanelStoryboard.Stop();
			Storyboard storyboard = (bool) e.NewValue ? ShowPanelStoryboard : HidePanelStoryboard;
			Storyboard.SetTarget(storyboard, this);
			storyboard.Begin();
		}
		/// <summary>
		/// The handler moves from the old element to the new one, so only the current panel content
		/// drives resizing. The Panel bindings and the offset are then applied again for the new
		/// element.
		/// </summary>
		void RaisePanelContentChanged(DependencyPropertyChangedEventArgs e) {
			FrameworkElement oldContent = (FrameworkElement) e.OldValue;
			FrameworkElement newContent = (FrameworkElement) e.NewValue;
			if(oldContent != null) {
				oldContent.SizeChanged -= OnPanelContentSizeChanged;
			}
			if(newContent != null) {
				newContent.SizeChanged += OnPanelContentSizeChanged;
			}
			UpdatePanelBindings();
			UpdatePanel();
		}
		void RaisePanelHeaderVisibilityChanged(DependencyPropertyChangedEventArgs e) {
			// There is no border to reset before the template is applied.
			if(panelBorder == null)
				return;
			panelBorder.MaxHeight = double.PositiveInfinity;
		}
		void RaisePanelExpandFactorChanged(DependencyPropertyChangedEventArgs e) {

		}
		void RaiseAdditionalContentExpandFactorChanged(DependencyPropertyChangedEventArgs e) {

		}
		/// <summary>
		/// Example: with the panel hidden and the additional content shown, turning Maximized on
		/// saves false and true, then shows the panel and hides the additional content. Turning it
		/// off writes false and true back, and each assignment runs its storyboard.
		/// </summary>
		void RaiseMaximizedChanged(DependencyPropertyChangedEventArgs e) {
			bool maximized = (bool) e.NewValue;
			// The height cap is removed so the border can measure again in the new layout.
			if(panelBorder != null)
				panelBorder.MaxHeight = double.PositiveInfinity;
			if(maximized) {
				restoredPanelState = PanelIsShown;
				PanelIsShown = true;
				restoredAdditionalContentState = AdditionalContentIsShown;
				AdditionalContentIsShown = false;
			}
			else {
				PanelIsShown = restoredPanelState;
				AdditionalContentIsShown = restoredAdditionalContentState;
			}
			// The visual state switches at once, with no transitions.
			VisualStateManager.GoToState(this, maximized ? "Maximized" : "Restored", false);
		}

		#endregion

		#region Event Handlers

		/// <summary>
		/// Removes the border's height cap on each resize of the control so the border can grow;
		/// the border's own size handler caps it again at its new height.
		/// </summary>
		void OnSizeChanged(object sender, SizeChangedEventArgs e) {
			panelBorder.MaxHeight = double.PositiveInfinity;
		}
		/// <summary>
		/// Caps MaxHeight at the current actual height and copies that height onto the panel
		/// content. The content is placed by a transform rather than laid out inside the border, so
		/// its height is set here by hand.
		/// </summary>
		void OnPanelBorderSizeChanged(object sender, SizeChangedEventArgs e) {
			double height = panelBorder.ActualHeight;
			panelBorder.MaxHeight = height;
			if(PanelContent == null)
				return;
			PanelContent.Height = height;
			UpdatePanel();
		}
		/// <summary>
		/// The panel content's width drives the layout: the border and the content container take
		/// the same width, and the general part is pulled left by it. For example, a panel content
		/// 250 wide gives the general part a left margin of -250.
		/// </summary>
		void OnPanelContentSizeChanged(object sender, SizeChangedEventArgs e) {
			double width = PanelContent.ActualWidth;
			panelBorder.Width = width; panelContentContainer.Width = width;
			FrameworkElement generalPart = GetGeneralPart(MainContent);
			if(generalPart != null) {
				generalPart.Margin = new Thickness(-width, 0, 0, 0);
			}
			PanelContent.Height = panelBorder.ActualHeight;
			UpdatePanel();
		}
		/// <summary>
		/// When the main content border resizes, the panel content's position can change, so the
		/// offset is recomputed.
		/// </summary>
		void OnMainContentBorderSizeChanged(object sender, SizeChangedEventArgs e) {
			UpdatePanel();
		}

		#endregion

		#region Helper methods

		void UpdatePanel() {
			// Both elements must be in the visual tree, because their positions relative to this
			// control are compared.
			if(PanelContent == null || !PanelContent.IsInVisualTree() || !this.IsInVisualTree())
				return;

			// The gap between the border and the content is added to the existing translate
			// offset. For example, content at (10, 50) with an offset of 0 and a border at (200,
			// 50) gives X = 190 and Y = 0.
			Point panelContentPosition = UIHelper.GetPosition(PanelContent, this);
			Point panelBorderPosition = UIHelper.GetPosition(panelBorder, this);
			TranslateTransform transform = PanelContent.RenderTransform as TranslateTransform;
			double oldX = transform == null ? 0 : transform.X, oldY = transform == null ? 0 : transform.Y;
			// Both offsets are rounded to whole units.
			PanelContent.RenderTransform = new TranslateTransform() {
				X = Math.Round(oldX + panelBorderPosition.X - panelContentPosition.X),
				Y = Math.Round(oldY + panelBorderPosition.Y - panelContentPosition.Y)
			};
		}
		/// <summary>
		/// Called both when PanelContent changes and when the template is applied, because either
		/// can happen first and both the content and the Panel part are needed. After that, the
		/// content fades, hides and stops hit testing along with the Panel element.
		/// </summary>
		void UpdatePanelBindings() {
			if(PanelContent == null || panel == null) {
				return;
			}
			PanelContent.SetBinding(OpacityProperty, new Binding("Opacity") { Source = panel });
			PanelContent.SetBinding(IsHitTestVisibleProperty, new Binding("IsHitTestVisible") { Source = panel });
			PanelContent.SetBinding(VisibilityProperty, new Binding("Visibility") { Source = panel });
		}

		#endregion

		/// <summary>
		/// MainContentBorder, PanelBorder and AdditionalContentClosingCatcher are cast and used
		/// directly, so the template must supply them; Panel and PanelContentContainer are only
		/// stored here.
		/// </summary>
		protected override void OnApplyTemplateOverride() {
			base.OnApplyTemplateOverride();
			mainContentBorder = (FrameworkElement) GetTemplateChild("MainContentBorder");
			panel = (FrameworkElement) GetTemplateChild("Panel");
			panelBorder = (FrameworkElement) GetTemplateChild("PanelBorder");
			panelContentContainer = (FrameworkElement) GetTemplateChild("PanelContentContainer");
			UpdatePanelBindings();
			mainContentBorder.SizeChanged += OnMainContentBorderSizeChanged;
			panelBorder.SizeChanged += OnPanelBorderSizeChanged;
			FrameworkElement closingCatcher = (FrameworkElement) GetTemplateChild("AdditionalContentClosingCatcher");
			// Clicking the catcher clears the flag, which plays the hide storyboard for the
			// additional content.
			closingCatcher.MouseLeftButtonDown += (s, e) => AdditionalContentIsShown = false;
		}
	}
}
