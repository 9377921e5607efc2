/*
 * Places a template presenter over one of Count equal slots across the control's width, the slot
 * at Index. A resize of the control or the presenter, or a change to Count or Index, calls
 * UpdateIndexViewer, which sets the presenter's width, alignment and margin. Nothing happens until
 * the template supplies the presenter, or while Count is zero or less.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Security;
using System.Windows.Media.Animation;
using DevExpress.Xpf.DemoBase.DemoData;
using DevExpress.Xpf.Core;

namespace DevExpress.Xpf.DemoBase.Layout {
	public class IndexViewerLayoutControl : Control {
		public static readonly DependencyProperty BackgroundContentProperty = DependencyProperty.Register("BackgroundContent",
			typeof(object), typeof(IndexViewerLayoutControl), new PropertyMetadata(null));
		public static readonly DependencyProperty IndexViewerContentProperty = DependencyProperty.Register("IndexViewerContent",
			typeof(object), typeof(IndexViewerLayoutControl), new PropertyMetadata(null));
		public static readonly DependencyProperty CountProperty = DependencyProperty.Register("Count", typeof(int), typeof(IndexViewerLayoutControl),
			new PropertyMetadata(0, (d, e) => ((IndexViewerLayoutControl) d).RaiseCountChanged(e)));
		public static readonly DependencyProperty IndexProperty = DependencyProperty.Register("Index", typeof(int), typeof(IndexViewerLayoutControl),
			new PropertyMetadata(0, (d, e) => ((IndexViewerLayoutControl) d).RaiseIndexChanged(e)));
		public IndexViewerLayoutControl() {
			DefaultStyleKey = typeof(IndexViewerLayoutControl);
			SizeChanged += OnSizeChanged;
		}
		public object BackgroundContent {
			get { return GetValue(BackgroundContentProperty); }
			set { SetValue(BackgroundContentProperty, value); }
		}
		public object IndexViewerContent {
			get { return GetValue(IndexViewerContentProperty); }
			set { SetValue(IndexViewerContentProperty, value); }
		}
		public int Count {
			get { return (int) GetValue(CountProperty); }
			set { SetValue(CountProperty, value); }
		}
		public int Index {
			get { return (int) GetValue(IndexProperty); }
			set { SetValue(IndexProperty, value); }
		}
		void OnSizeChanged(object sender, SizeChangedEventArgs e) {
			UpdateIndexViewer();
		}
		void OnIndexViewerPresenterSizeChanged(object sender, SizeChangedEventArgs e) {
			UpdateIndexViewer();
		}
		void RaiseCountChanged(DependencyPropertyChangedEventArgs e) {
			UpdateIndexViewer();
		}
		void RaiseIndexChanged(DependencyPropertyChangedEventArgs e) {
			UpdateIndexViewer();
		}
		/// <summary>
		/// Each slot is ActualWidth / Count wide, and the presenter is anchored to the nearer edge,
		/// with its margin measured from that edge; on a tie it anchors left. Example: width 400,
		/// Count 4 and Index 3 give slots of 100, left 300 and right 0, so it aligns right with a
		/// right margin of 0.
		/// </summary>
		void UpdateIndexViewer() {
			if(indexViewerPresenter == null || Count <= 0)
				return;
			double width = ActualWidth / Count;
			double left = Index * width;
			double right = (Count - 1 - Index) * width;
			bool leftAlignment = right < left;
			// The width is rounded down, so the presenter is never wider than one slot.
			indexViewerPresenter.Width = Math.Floor(width);
			indexViewerPresenter.HorizontalAlignment = leftAlignment ? HorizontalAlignment.Right : HorizontalAlignment.Left;
			indexViewerPresenter.Margin = leftAlignment ? new Thickness(0, 0, Math.Round(right), 0) : new Thickness(Math.Round(left), 0, 0, 0);
		}
		UniversalPresenter indexViewerPresenter;
		public override void OnApplyTemplate() {
			base.OnApplyTemplate();
			// The template must contain a UniversalPresenter named IndexViewerPresenter, because
			// it is cast and used directly; the update runs at once for values set before the
			// template was applied.
			indexViewerPresenter = (UniversalPresenter) GetTemplateChild("IndexViewerPresenter");
			indexViewerPresenter.SizeChanged += OnIndexViewerPresenterSizeChanged;
			UpdateIndexViewer();
		}
	}
}
