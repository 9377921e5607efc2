/*
 * A templated control with top, center, bottom and toolbar content slots that slides its center
 * part out and back in, and cross-fades through a screenshot when its maximized state changes.
 * GoneCenter records a direction and plays the matching exit storyboard, and CameCenter later
 * reads that direction to play the entry storyboard from the opposite side. Callbacks on the
 * storyboard properties attach Completed handlers, which raise CenterGone and CenterCame. The
 * template must be applied before either animation or a Maximized change, because the Photo,
 * ForegroundContent and CenterPresenter parts are looked up in OnApplyTemplateOverride.
 */
namespace DevExpress.Xpf.DemoBase.Layout {
	using System;
	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Media.Animation;
	using DevExpress.Xpf.DemoBase.Helpers;
	public class MainLayoutControl : UniversalControl, IMaximized {
		public static readonly DependencyProperty TopContentProperty;
		public static readonly DependencyProperty CenterContentProperty;
		public static readonly DependencyProperty BottomContentProperty;
		public static readonly DependencyProperty ToolbarContentProperty;
		public static readonly DependencyProperty GoneCenterToLeftStoryboardProperty;
		public static readonly DependencyProperty CameCenterFromLeftStoryboardProperty;
		public static readonly DependencyProperty GoneCenterToRightStoryboardProperty;
		public static readonly DependencyProperty CameCenterFromRightStoryboardProperty;
		public static readonly DependencyProperty GoneCenterToBackStoryboardProperty;
		public static readonly DependencyProperty CameCenterFromBackStoryboardProperty;
		public static readonly DependencyProperty MaximizedProperty;
		Image photo;
		FrameworkElement foregroundContent;
		DependencyObject centerPresenter;
		/// <summary>
		/// Defaults to Back, so calling CameCenter before any GoneCenter plays the back-entry
		/// storyboard.
		/// </summary>
		Direction goneCenterDirection = Direction.Back;
		static MainLayoutControl() {
			Type ownerType = typeof(MainLayoutControl);
			TopContentProperty = DependencyProperty.Register("TopContent", typeof(object), ownerType, new PropertyMetadata(null));
			CenterContentProperty = DependencyProperty.Register("CenterContent", typeof(object), ownerType, new PropertyMetadata(null));
			BottomContentProperty = DependencyProperty.Register("BottomContent", typeof(object), ownerType, new PropertyMetadata(null));
			ToolbarContentProperty = DependencyProperty.Register("ToolbarContent", typeof(object), ownerType, new PropertyMetadata(null));
			// All three exit storyboards share one change callback, and all three entry
			// storyboards share another; each moves the Completed subscription from the old
			// storyboard to the new one.
			GoneCenterToLeftStoryboardProperty = StoryboardProperty.Register("GoneCenterToLeftStoryboard", ownerType, null, (d, e) => ((MainLayoutControl)d).RaiseGoneCenterStoryboardChanged(e));
			CameCenterFromLeftStoryboardProperty = StoryboardProperty.Register("CameCenterFromLeftStoryboard", ownerType, null, (d, e) => ((MainLayoutControl)d).RaiseCameCenterStoryboardChanged(e));
			GoneCenterToRightStoryboardProperty = StoryboardProperty.Register("GoneCenterToRightStoryboard", ownerType, null, (d, e) => ((MainLayoutControl)d).RaiseGoneCenterStoryboardChanged(e));
			CameCenterFromRightStoryboardProperty = StoryboardProperty.Register("CameCenterFromRightStoryboard", ownerType, null, (d, e) => ((MainLayoutControl)d).RaiseCameCenterStoryboardChanged(e));
			GoneCenterToBackStoryboardProperty = StoryboardProperty.Register("GoneCenterToBackStoryboard", ownerType, null, (d, e) => ((MainLayoutControl)d).RaiseGoneCenterStoryboardChanged(e));
			CameCenterFromBackStoryboardProperty = StoryboardProperty.Register("CameCenterFromBackStoryboard", ownerType, null, (d, e) => ((MainLayoutControl)d).RaiseCameCenterStoryboardChanged(e));
			// The callback fires only when the value actually changes, so setting false on a new
			// control does nothing.
			MaximizedProperty = DependencyProperty.Register("Maximized", typeof(bool), ownerType, new PropertyMetadata(false, (d, e) => ((MainLayoutControl)d).RaiseMaximizedChanged(e)));
		}
		public MainLayoutControl() {
			DefaultStyleKey = typeof(MainLayoutControl);
		}
		public object TopContent {
			get { return GetValue(TopContentProperty); }
			set { SetValue(TopContentProperty, value); }
		}
		public object CenterContent {
			get { return GetValue(CenterContentProperty); }
			set { SetValue(CenterContentProperty, value); }
		}
		public object BottomContent {
			get { return GetValue(BottomContentProperty); }
			set { SetValue(BottomContentProperty, value); }
		}
		public object ToolbarContent {
			get { return GetValue(ToolbarContentProperty); }
			set { SetValue(ToolbarContentProperty, value); }
		}
		public Storyboard GoneCenterToLeftStoryboard {
			get { return (Storyboard)GetValue(GoneCenterToLeftStoryboardProperty); }
			set { SetValue(GoneCenterToLeftStoryboardProperty, value); }
		}
		public Storyboard CameCenterFromLeftStoryboard {
			get { return (Storyboard)GetValue(CameCenterFromLeftStoryboardProperty); }
			set { SetValue(CameCenterFromLeftStoryboardProperty, value); }
		}
		public Storyboard GoneCenterToRightStoryboard {
			get { return (Storyboard)GetValue(GoneCenterToRightStoryboardProperty); }
			set { SetValue(GoneCenterToRightStoryboardProperty, value); }
		}
		public Storyboard CameCenterFromRightStoryboard {
			get { return (Storyboard)GetValue(CameCenterFromRightStoryboardProperty); }
			set { SetValue(CameCenterFromRightStoryboardProperty, value); }
		}
		public Storyboard GoneCenterToBackStoryboard {
			get { return (Storyboard)GetValue(GoneCenterToBackStoryboardProperty); }
			set { SetValue(GoneCenterToBackStoryboardProperty, value); }
		}
		public Storyboard CameCenterFromBackStoryboard {
			get { return (Storyboard)GetValue(CameCenterFromBackStoryboardProperty); }
			set { SetValue(CameCenterFromBackStoryboardProperty, value); }
		}
		public bool Maximized {
			get { return (bool)GetValue(MaximizedProperty); }
			set { SetValue(MaximizedProperty, value); }
		}
		public event EventHandler CenterGone;
		public event EventHandler CenterCame;
		/// <summary>
		/// For example, GoneCenter(Direction.Left) stores Left and plays
		/// GoneCenterToLeftStoryboard; Back and any other value fall to the back storyboard.
		/// </summary>
		public void GoneCenter(Direction direction) {
			goneCenterDirection = direction;
			Storyboard sb;
			switch (direction) {
				case Direction.Left:
					sb = GoneCenterToLeftStoryboard;
					break;
				case Direction.Right:
					sb = GoneCenterToRightStoryboard;
					break;
				default:
					sb = GoneCenterToBackStoryboard;
					break;
			}
			MoveCenter(sb);
		}
		/// <summary>
		/// Mirrors the recorded exit: content that left to the left returns from the right. For
		/// example, after GoneCenter(Direction.Right) this plays CameCenterFromLeftStoryboard.
		/// </summary>
		public void CameCenter() {
			Storyboard sb;
			switch (goneCenterDirection) {
				case Direction.Left:
					sb = CameCenterFromRightStoryboard;
					break;
				case Direction.Right:
					sb = CameCenterFromLeftStoryboard;
					break;
				default:
					sb = CameCenterFromBackStoryboard;
					break;
			}
			MoveCenter(sb);
		}
		/// <summary>
		/// The screenshot is taken before the visual state and the content change, so the old
		/// layout covers the live content while it switches; HidePhoto is then scheduled through
		/// BackgroundHelper with a delay of 400.
		/// </summary>
		void RaiseMaximizedChanged(DependencyPropertyChangedEventArgs e) {
			bool maximized = (bool)e.NewValue;
			ShowPhoto();
			VisualStateManager.GoToState(this, maximized ? "Maximized" : "Restored", false);
			SetContentMaximized(TopContent, maximized);
			SetContentMaximized(CenterContent, maximized);
			SetContentMaximized(BottomContent, maximized);
			SetContentMaximized(ToolbarContent, maximized);
			BackgroundHelper.DoInBackground(null, HidePhoto, 400);
		}
		/// <summary>
		/// Only content implementing IMaximized is updated; null or any other content is skipped
		/// because the as-cast yields null.
		/// </summary>
		void SetContentMaximized(object content, bool maximized) {
			IMaximized maximizedContent = content as IMaximized;
			if (maximizedContent != null)
				maximizedContent.Maximized = maximized;
		}
		/// <summary>
		/// A frozen storyboard cannot have its target set, so a clone is animated instead.
		/// </summary>
		void MoveCenter(Storyboard sb) {
			if (sb.IsFrozen)
				sb = sb.Clone();
			// Stopping all six first keeps two animations from running on the center presenter at
			// once; each of the six properties must be non-null here, since Stop is called on
			// every one.
			StopAllDemoGoneCameStoryboards();
			Storyboard.SetTarget(sb, centerPresenter);
			sb.Begin();
		}
		/// <summary>
		/// The photo becomes hit-testable so that it takes input while the live content beneath it
		/// is hidden at zero opacity.
		/// </summary>
		void ShowPhoto() {
			photo.IsHitTestVisible = true;
			photo.Source = UIHelper.GetScreenshot(foregroundContent);
			photo.Opacity = 1;
			foregroundContent.Opacity = 0;
		}
		/// <summary>
		/// Reverses ShowPhoto, handing display and input back to the live content.
		/// </summary>
		void HidePhoto() {
			foregroundContent.Opacity = 1;
			photo.Opacity = 0;
			photo.IsHitTestVisible = false;
		}
		void StopAllDemoGoneCameStoryboards() {
			GoneCenterToLeftStoryboard.Stop();
			CameCenterFromLeftStoryboard.Stop();
			GoneCenterToRightStoryboard.Stop();
			CameCenterFromRightStoryboard.Stop();
			GoneCenterToBackStoryboard.Stop();
			CameCenterFromBackStoryboard.Stop();
		}
		/// <summary>
		/// Runs when any of the exit storyboards completes, whichever direction was used.
		/// </summary>
		void RaiseGoneCenterStoryboardCompleted(object sender, EventArgs e) {
			if (CenterGone != null)
				CenterGone(this, EventArgs.Empty); 
		}
		/// <summary>
		/// After an entry completes, the measure is also invalidated so the layout is recomputed
		/// with the returned content.
		/// </summary>
		void RaiseCameCenterStoryboardCompleted(object sender, EventArgs e) {
			if (CenterCame != null)
				CenterCame(this, EventArgs.Empty);
			InvalidateMeasure();
		}
		/// <summary>
		/// Unsubscribing the old storyboard stops a replaced storyboard from still raising
		/// CenterGone.
		/// </summary>
		void RaiseGoneCenterStoryboardChanged(DependencyPropertyChangedEventArgs e) {
			Storyboard oldValue = (Storyboard)e.OldValue;
			Storyboard newValue = (Storyboard)e.NewValue;
			if (oldValue != null)
				oldValue.Completed -= RaiseGoneCenterStoryboardCompleted;
			if (newValue != null)
				newValue.Completed += RaiseGoneCenterStoryboardCompleted;
		}
		/// <summary>
		/// Same pattern as the exit callback, but wired to CenterCame.
		/// </summary>
		void RaiseCameCenterStoryboardChanged(DependencyPropertyChangedEventArgs e) {
			Storyboard oldValue = (Storyboard)e.OldValue;
			Storyboard newValue = (Storyboard)e.NewValue;
			if (oldValue != null)
				oldValue.Completed -= RaiseCameCenterStoryboardCompleted;
			if (newValue != null)
				newValue.Completed += RaiseCameCenterStoryboardCompleted;
		}
		/// <summary>
		/// Parts are fetched by name; a part of the wrong type makes the cast throw, while a
		/// missing part leaves its field null.
		/// </summary>
		protected override void OnApplyTemplateOverride() {
			base.OnApplyTemplateOverride();
			photo = (Image)GetTemplateChild("Photo");
			foregroundContent = (FrameworkElement)GetTemplateChild("ForegroundContent");
			centerPresenter = GetTemplateChild("CenterPresenter");
		}
	}
}
