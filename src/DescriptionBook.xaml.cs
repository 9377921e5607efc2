/*
 * Wraps the book control `book1` in a three-page description book. The pages are
 * `DescriptionBookData` items bound to this control's DemoContent and Description. The control
 * relays the book's open and close events under its own name and restores the animation speed
 * after a fast toggle. It also keeps a lined background sized to the description text and
 * refreshes a pixel snapper after opening or property updates.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Media;
using DevExpress.Xpf.Controls.Internal;
using DevExpress.Xpf.DemoBase.Helpers;
using DevExpress.Xpf.Utils;

namespace DevExpress.Xpf.DemoBase
{
	[System.Windows.Markup.ContentProperty("DemoContent")]
	public partial class DescriptionBook : UserControl
	{
		public static readonly DependencyProperty DemoContentProperty;
		public static readonly DependencyProperty DescriptionProperty;

		static DescriptionBook() {
			var type = typeof(DescriptionBook);
			DemoContentProperty = DependencyProperty.Register("DemoContent", typeof(object), type, new PropertyMetadata(null));
			DescriptionProperty = DependencyProperty.Register("Description", typeof(string), type, new PropertyMetadata(null));
		}

		public object DemoContent {
			get { return GetValue(DemoContentProperty); }
			set { SetValue(DemoContentProperty, value); }
		}

		public string Description {
			get { return (string)GetValue(DescriptionProperty); }
			set { SetValue(DescriptionProperty, value); }
		}

		/// <summary>
		/// Created by CreateList in the constructor; SetDemoContent relies on index 0 being the
		/// demo page.
		/// </summary>
		List<DescriptionBookData> list;
		/// <summary>
		/// Speed saved before FastOpenClose speeds the book up, and put back when the book finishes
		/// opening or closing.
		/// </summary>
		double normalAnimationSpeed;
		StackPanel backgroundPanel;
		/// <summary>
		/// Number of line images now in backgroundPanel; a size change that keeps this count leaves
		/// the panel untouched.
		/// </summary>
		int currentLinesCount;
		Image lineImage;
		/// <summary>
		/// Set by the Loaded handler so the next size handling rebuilds the lines even when the
		/// count has not changed.
		/// </summary>
		bool isForceCall;
		double linesHeight;
		BorderSnapper borderSnapper;

		public event EventHandler Opened;
		public event EventHandler Closed;
		public event EventHandler BeforeOpen;
		public event EventHandler BeforeClose;

		/// <summary>
		/// InitializeComponent must run before `book1` is used, and CreateList must run before
		/// SetDemoContent can index `list`.
		/// </summary>
		public DescriptionBook() {
			lineImage = new Image() { Source = ImageSourceHelper.GetImageSource(AssemblyHelper.GetResourceUri(typeof(DescriptionBook).Assembly, "DemoInterface/Images/DescriptionBook/DescriptionLinesPattern.png")) };
			isForceCall = false;
			this.currentLinesCount = 0;
			this.linesHeight = 16;
			InitializeComponent();
			book1.Closed += OnBookClosed;
			book1.Opened += OnBookOpened;
			book1.BeforeClose += OnBookBeforeClose;
			book1.BeforeOpen += OnBookBeforeOpen;
			book1.DataSource = CreateList();
			book1.PageIndex = 0;
			normalAnimationSpeed = book1.AnimationSpeed;
		}

		/// <summary>
		/// Writes the demo page item directly rather than going through the DemoContent property.
		/// </summary>
		public void SetDemoContent(DependencyObject demoContent) {
			list[0].DemoContent = demoContent;
		}
		public BookSingleSideState GetBookState() {
			return book1.State;
		}

		public void OpenClose() {
			book1.OpenClose();
		}

		/// <summary>
		/// Saves the current speed and multiplies it by 1000 (1 becomes 1000) for one toggle;
		/// OnBookOpened or OnBookClosed then restores the saved speed.
		/// </summary>
		public void FastOpenClose() {
			normalAnimationSpeed = book1.AnimationSpeed;
			book1.AnimationSpeed = book1.AnimationSpeed * 1000;
			OpenClose();
		}

		/// <summary>
		/// Page order is demo page (content bound to DemoContent), close-button page, then
		/// description page (text bound to Description).
		/// </summary>
		IList CreateList() {
			list = new List<DescriptionBookData>();
			var demoPageData = new DescriptionBookData() { DemoImageVisibility = Visibility.Visible };
			BindingOperations.SetBinding(demoPageData, DescriptionBookData.DemoContentProperty, new Binding("DemoContent") { Source = this });
			list.Add(demoPageData);
			list.Add(new DescriptionBookData() { CloseButtonVisibility = Visibility.Visible });
			var descriptionPageData = new DescriptionBookData() { DescriptionVisibility = Visibility.Visible };
			BindingOperations.SetBinding(descriptionPageData, DescriptionBookData.DescriptionProperty, new Binding("Description") { Source = this });
			list.Add(descriptionPageData);
			return list;
		}

		void OnCloseButtonClick(object sender, RoutedEventArgs e) {
			OpenClose();
		}

		void OnDescriptionPresenterLoaded(object sender, RoutedEventArgs e) {
			// Only a visible presenter triggers a forced rebuild; the size handler ignores the
			// null event args it receives here.
			if (((FrameworkElement)sender).Visibility == Visibility.Visible) {
				isForceCall = true;
				OnDescriptionPresenterSizeChanged(sender, null);
			}
		}
		void OnDescriptionPresenterSizeChanged(object sender, SizeChangedEventArgs e) {
			// Nothing can be drawn until OnTextBoxBackgroundLoaded has captured the panel.
			if (backgroundPanel == null) return;
			// Math.Round rounds halves to even: a height of 100 gives 6.25, so 6 lines, and 40
			// gives 2.5, so 2 lines. A zero height clears the panel.
			int linesCount = (int)Math.Round(((FrameworkElement)sender).ActualHeight / linesHeight);
			if (linesCount != currentLinesCount || isForceCall) {
				isForceCall = false;
				backgroundPanel.Children.Clear();
				this.currentLinesCount = linesCount;
				// Every line shares the one loaded pattern source, is stretched across the width
				// and is linesHeight (16) tall.
				for (int i = 0; i < currentLinesCount; i++) {
					backgroundPanel.Children.Add(new Image() {
						Source = lineImage.Source,
						Stretch = Stretch.Fill,
						HorizontalAlignment = HorizontalAlignment.Stretch,
						Height = linesHeight
					});
				}
			}
		}

		void OnBookClosed(object sender, EventArgs e) {
			// Restoring here limits the sped-up animation to the single toggle started by
			// FastOpenClose.
			book1.AnimationSpeed = normalAnimationSpeed;
			if (Closed != null)
				Closed(this, EventArgs.Empty);
		}

		void OnBookOpened(object sender, EventArgs e) {
			book1.AnimationSpeed = normalAnimationSpeed;
			// Refreshes the snapper's offset once the book is open, before listeners hear Opened.
			if (borderSnapper != null)
				borderSnapper.Update();
			if (Opened != null)
				Opened(this, EventArgs.Empty);
		}
		void OnBookBeforeClose(object sender, EventArgs e) {
			if (BeforeClose != null)
				BeforeClose(this, EventArgs.Empty);
		}
		void OnBookBeforeOpen(object sender, EventArgs e) {
			if (BeforeOpen != null)
				BeforeOpen(this, EventArgs.Empty);
		}
		void OnTextBoxBackgroundLoaded(object sender, RoutedEventArgs e) {
			backgroundPanel = (StackPanel)sender;
		}
		void OnBorderSnapperContainerLoaded(object sender, RoutedEventArgs e) {
			// The first child must be a BorderSnapper or the cast throws; a null child or a hidden
			// snapper is not stored.
			BorderSnapper snapper = (BorderSnapper)((Grid)sender).Children[0];
			if (snapper == null || snapper.Visibility != Visibility.Visible) return;
			borderSnapper = snapper;
		}

		void OnBookAfterUpdateAllProperties(object sender, EventArgs e) {
			if (borderSnapper == null) return;
			// Only acts once a visible snapper has been captured; the update is handed to
			// BackgroundHelper.DoInBackground.
			BackgroundHelper.DoInBackground(null, borderSnapper.Update);
		}
	}

	/// <summary>
	/// Data for one book page. Every visibility defaults to Collapsed, so each page shows only the
	/// part CreateList sets Visible.
	/// </summary>
	public class DescriptionBookData : DependencyObject
	{
		public static readonly DependencyProperty DemoContentProperty;
		public static readonly DependencyProperty DemoImageVisibilityProperty;
		public static readonly DependencyProperty DescriptionProperty;
		public static readonly DependencyProperty DescriptionVisibilityProperty;
		public static readonly DependencyProperty CloseButtonVisibilityProperty;

		static DescriptionBookData() {
			var type = typeof(DescriptionBookData);
			DemoContentProperty = DependencyProperty.Register("DemoContent", typeof(object), type, new PropertyMetadata(null));
			DemoImageVisibilityProperty = DependencyProperty.Register("DemoImageVisibility", typeof(Visibility), type, new PropertyMetadata(Visibility.Collapsed));
			DescriptionProperty = DependencyProperty.Register("Description", typeof(string), type, new PropertyMetadata(null));
			DescriptionVisibilityProperty = DependencyProperty.Register("DescriptionVisibility", typeof(Visibility), type, new PropertyMetadata(Visibility.Collapsed));
			CloseButtonVisibilityProperty = DependencyProperty.Register("CloseButtonVisibility", typeof(Visibility), type, new PropertyMetadata(Visibility.Collapsed));
		}

		public object DemoContent {
			get { return GetValue(DemoContentProperty); }
			set { SetValue(DemoContentProperty, value); }
		}
		public Visibility DemoImageVisibility {
			get { return (Visibility)GetValue(DemoImageVisibilityProperty); }
			set { SetValue(DemoImageVisibilityProperty, value); }
		}

		public string Description {
			get { return (string)GetValue(DescriptionProperty); }
			set { SetValue(DescriptionProperty, value); }
		}
		public Visibility DescriptionVisibility {
			get { return (Visibility)GetValue(DescriptionVisibilityProperty); }
			set { SetValue(DescriptionVisibilityProperty, value); }
		}

		public Visibility CloseButtonVisibility {
			get { return (Visibility)GetValue(CloseButtonVisibilityProperty); }
			set { SetValue(CloseButtonVisibilityProperty, value); }
		}
	}

	public class BorderSnapper : Core.Internal.PixelSnapperBase
	{
		/// <summary>
		/// Public entry point that recomputes the render offset through the base class.
		/// </summary>
		public void Update() {
			UpdateRenderOffset();
		}

		/// <summary>
		/// Shifts the element so it sits at least 8 units inside TopElement. A left edge at 3 gives
		/// -5, so x becomes 5; edges already 8 or more inside give 0. Any exception yields no
		/// offset.
		/// </summary>
		protected override Point GetCorrectedRenderOffset() {
			try {
				Rect bounds = Core.Native.LayoutHelper.GetRelativeElementRect(this, TopElement);
				double left = bounds.Left - 8;
				double top = bounds.Top - 8;
				double x = left < 0 ? -left : 0;
				double y = top < 0 ? -top : 0;
				return new Point(x, y);
			} catch {
				return new Point(0, 0);
			}
		}
	}
}
