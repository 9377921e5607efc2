/*
 * Templated toolbar that splits its Items by ToolbarAlignment into left, right and centre lists
 * and puts each into its template panel. Radio items form a single-choice group in which the
 * chosen item is disabled. A selection element slides toward the chosen item while
 * SelectionStoryboard animates SelectionMovingState, and each change shifts the element by the
 * travelled fraction of a distance computed at the start. When the run completes, the chosen
 * item's RaiseSelected goes through BackgroundHelper, unless the choice was made without actions.
 * Items and SelectionStoryboard must be set before EndInit, which distributes the items and clones
 * the storyboard.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Data;
using System.Windows.Media;
using System.Windows.Markup;

namespace DevExpress.Xpf.DemoBase.Helpers {
	[ContentProperty("Items")]
	public class Toolbar : UniversalControl {
		public static readonly DependencyProperty LeftSideItemProperty =
			DependencyProperty.Register("LeftSideItem", typeof(ToolbarItemBase), typeof(Toolbar),
			new PropertyMetadata(null));

		public static readonly DependencyProperty RightSideItemProperty =
			DependencyProperty.Register("RightSideItem", typeof(ToolbarItemBase), typeof(Toolbar),
			new PropertyMetadata(null));


		/// <summary>
		/// Progress value driven by SelectionStoryboard; each change moves the selection by
		/// selectionWayLength times the difference. Example: going from 0.25 to 0.5 with a length
		/// of 200 lowers X by 50. A change to 0, as when the storyboard stops, moves nothing.
		/// </summary>
		public static readonly DependencyProperty SelectionMovingStateProperty =
			DependencyProperty.Register("SelectionMovingState", typeof(double), typeof(Toolbar),
			new PropertyMetadata(0.0, (d, e) => { ((Toolbar)d).RaiseSelectionMovingStateChanged(e); })
			);

		/// <summary>
		/// Must be non-null by EndInit, which clones it without checking.
		/// </summary>
		public static readonly DependencyProperty SelectionStoryboardProperty =
			DependencyProperty.Register("SelectionStoryboard", typeof(Storyboard), typeof(Toolbar),
			new PropertyMetadata(null));

		public static readonly DependencyProperty StretchStateProperty =
			DependencyProperty.Register("StretchState", typeof(bool), typeof(Toolbar),
			new PropertyMetadata(false));

		public static readonly DependencyProperty ItemsProperty =
			DependencyProperty.Register("Items", typeof(List<ToolbarItemBase>), typeof(Toolbar),
			new PropertyMetadata(null));

		public static readonly DependencyProperty LeftItemsProperty =
			DependencyProperty.Register("LeftItems", typeof(List<ToolbarItemBase>), typeof(Toolbar),
			new PropertyMetadata(null));

		public static readonly DependencyProperty RightItemsProperty =
			DependencyProperty.Register("RightItems", typeof(List<ToolbarItemBase>), typeof(Toolbar),
			new PropertyMetadata(null));

		public ToolbarItemBase LeftSideItem {
			get { return (ToolbarItemBase)GetValue(LeftSideItemProperty); }
			set { SetValue(LeftSideItemProperty, value); }
		}

		public ToolbarItemBase RightSideItem {
			get { return (ToolbarItemBase)GetValue(RightSideItemProperty); }
			set { SetValue(RightSideItemProperty, value); }
		}

		public double SelectionMovingState {
			get { return (double)GetValue(SelectionMovingStateProperty); }
			set { SetValue(SelectionMovingStateProperty, value); }
		}

		public Storyboard SelectionStoryboard {
			get { return (Storyboard)GetValue(SelectionStoryboardProperty); }
			set { SetValue(SelectionStoryboardProperty, value); }
		}

		public bool StretchState {
			get { return (bool)GetValue(StretchStateProperty); }
			set { SetValue(StretchStateProperty, value); }
		}

		public List<ToolbarItemBase> Items {
			get { return (List<ToolbarItemBase>)GetValue(ItemsProperty); }
			set { SetValue(ItemsProperty, value); }
		}

		public List<ToolbarItemBase> LeftItems {
			get { return (List<ToolbarItemBase>)GetValue(LeftItemsProperty); }
			set { SetValue(LeftItemsProperty, value); }
		}

		public List<ToolbarItemBase> RightItems {
			get { return (List<ToolbarItemBase>)GetValue(RightItemsProperty); }
			set { SetValue(RightItemsProperty, value); }
		}

		/// <summary>
		/// Radio items in Items order; the first becomes the initial choice.
		/// </summary>
		List<ToolbarRadioItem> radioItems = new List<ToolbarRadioItem>();
		/// <summary>
		/// One-shot flag: false skips RaiseSelected after the next completed run, then resets
		/// itself to true.
		/// </summary>
		bool needDoRadioItemActions = true;
		Grid selection;
		ToolbarRadioItem selectedRadioItem;
		/// <summary>
		/// Distance of a full run, computed when the run starts.
		/// </summary>
		double selectionWayLength;
		Grid roundBackground;
		Grid squareBackground;
		Grid roundCenter;

		public Toolbar() {
			DefaultStyleKey = typeof(Toolbar);
			Items = new List<ToolbarItemBase>();
			LeftItems = new List<ToolbarItemBase>();
			RightItems = new List<ToolbarItemBase>();
			UpdateLayoutForSelection();
			SizeChanged += new SizeChangedEventHandler(OnSizeChanged);
		}

		/// <summary>
		/// Stores the choice and the action flag before starting the run, because the Completed
		/// handler reads both.
		/// </summary>
		public void SelectRadioItem(ToolbarRadioItem item, bool doActions) {
			needDoRadioItemActions = doActions;
			selectedRadioItem = item;
			UpdateRadioItemsHovers();
			StartSelectionRun();
		}

		protected override void EndInitCore() {
			InitializeItems();
			// Cloned so this toolbar gets its own instance, target and Completed handler.
			SelectionStoryboard = SelectionStoryboard.Clone();
			SelectionStoryboard.Completed += new EventHandler(OnSelectionStoryboardCompleted);
			base.EndInitCore();
		}

		/// <summary>
		/// Every item gets its Toolbar back-reference. Left and Right items are copied to the side
		/// lists and then removed from Items, leaving only the other alignments there.
		/// </summary>
		private void InitializeItems() {
			foreach (var item in Items) {
				item.Toolbar = this;
				ToolbarRadioItem radioItem = item as ToolbarRadioItem;
				if (radioItem != null)
					radioItems.Add(radioItem);
				AssignItemByAlignment(item);
			}
			RemoveNotCenteredItems();
			if (radioItems != null && radioItems.Count > 0)
				selectedRadioItem = radioItems[0];
		}

		private void AssignItemByAlignment(ToolbarItemBase item) {
			switch (item.ToolbarAlignment) {
				case ToolbarItemAlignment.Left: LeftItems.Add(item); break;
				case ToolbarItemAlignment.Right: RightItems.Add(item); break;
				default: break;
			}
		}

		private void RemoveNotCenteredItems() {
			foreach (var item in LeftItems) Items.Remove(item);
			foreach (var item in RightItems) Items.Remove(item);
		}

		private void AddItemsToPanel(Panel panel, List<ToolbarItemBase> items) {
			if (panel != null && items != null) {
				foreach (var item in items)
					panel.Children.Add(item);
			}
		}

		/// <summary>
		/// Only ToolbarItem instances are changed; other item types keep their state.
		/// </summary>
		public void DisableAllItems() {
			foreach (ToolbarItemBase element in Items)
				if (element is ToolbarItem)
					element.IsEnabled = false;
			foreach (ToolbarItemBase element in LeftItems)
				if (element is ToolbarItem)
					element.IsEnabled = false;
			foreach (ToolbarItemBase element in RightItems)
				if (element is ToolbarItem)
					element.IsEnabled = false;
		}

		public void EnableAllItems() {
			foreach (ToolbarItemBase element in Items)
				if (element is ToolbarItem)
					element.IsEnabled = true;
			foreach (ToolbarItemBase element in LeftItems)
				if (element is ToolbarItem)
					element.IsEnabled = true;
			foreach (ToolbarItemBase element in RightItems)
				if (element is ToolbarItem)
					element.IsEnabled = true;
			// Keeps the rule that the current radio choice stays disabled.
			if (selectedRadioItem != null)
				selectedRadioItem.IsEnabled = false;
		}

		private void StartSelectionRun() {
			if (SelectionStoryboard == null) return;
			// Stopping returns SelectionMovingState to 0 without moving the selection, so the new
			// run's deltas count from 0.
			SelectionStoryboard.Stop();
			selectionWayLength = CalculateSelectionWayLength();
			Storyboard.SetTarget(SelectionStoryboard, this);
			SelectionStoryboard.Begin();
		}

		/// <summary>
		/// Takes the selection's origin in the selected item's coordinates and adds 1.5 times the
		/// width difference. Example: an offset of 300, selection width 100 and item width 60 give
		/// 300 + 60 = 360. Both elements must be non-null and laid out.
		/// </summary>
		private double CalculateSelectionWayLength() {
			return selection.TransformToVisual(selectedRadioItem).Transform(new Point(0, 0)).X
				+ (selection.ActualWidth - selectedRadioItem.ActualWidth) * 1.5;
		}

		private void UpdateLayoutForSelection() {
			if (selection == null || selectedRadioItem == null) return;
			// The transform is cloned so the edit applies to this toolbar's own instance. X is
			// then shifted by the full distance at once, placing the selection without animation.
			selection.RenderTransform = ((TranslateTransform)selection.RenderTransform).Clone();
			((TranslateTransform)selection.RenderTransform).X -= CalculateSelectionWayLength();
		}

		/// <summary>
		/// A size change alters the distance, so the selection is placed again at once.
		/// </summary>
		private void OnSizeChanged(object sender, EventArgs e) {
			if (selectedRadioItem != null)
				UpdateLayoutForSelection();
		}

		private void RaiseSelectionMovingStateChanged(DependencyPropertyChangedEventArgs e) {
			double value = (double)e.NewValue;
			double oldValue = (double)e.OldValue;
			if (SelectionMovingState != 0)
				((TranslateTransform)selection.RenderTransform).X -=
					selectionWayLength * (value - oldValue);
		}

		private void UpdateRadioItemsHovers() {
			foreach (var radioItem in radioItems)
				radioItem.IsEnabled = true;
			// Requires selectedRadioItem to be non-null.
			selectedRadioItem.IsEnabled = false;
		}

		private void OnSelectionStoryboardCompleted(object sender, EventArgs e) {
			DoSelectedRadioItemsActions();
		}

		private void DoSelectedRadioItemsActions() {
			if (!needDoRadioItemActions) {
				needDoRadioItemActions = true;
				return;
			}
			BackgroundHelper.DoInBackground(null, selectedRadioItem.RaiseSelected);
		}

		/// <summary>
		/// The square and round backgrounds both follow the toolbar's HorizontalAlignment through
		/// the same converter, one with Inverted false and one with Inverted true.
		/// </summary>
		private void BindBackgrounds() {
			squareBackground.SetBinding(Grid.VisibilityProperty,
				new Binding("HorizontalAlignment") { 
					Source = this, 
					Converter = new HorizontalAlignmentToVisibilityConverter(){ Inverted =  false } }
				);
			roundBackground.SetBinding(Grid.VisibilityProperty,
				new Binding("HorizontalAlignment") { 
					Source = this, 
					Converter = new HorizontalAlignmentToVisibilityConverter() { Inverted = true } }
				);
		}

		/// <summary>
		/// GetTemplateChild returns null for a missing part. AddItemsToPanel skips null panels, but
		/// BindBackgrounds needs RoundBackground and SquareBackground to exist.
		/// </summary>
		protected override void OnApplyTemplateOverride() {
		    base.OnApplyTemplateOverride();
			selection = (Grid)GetTemplateChild("Selection");
			roundBackground = (Grid)GetTemplateChild("RoundBackground");
			squareBackground = (Grid)GetTemplateChild("SquareBackground");
			roundCenter = (Grid)GetTemplateChild("RoundCenter");
			AddItemsToPanel((Panel)GetTemplateChild("ItemsPanel"), Items);
			AddItemsToPanel((Panel)GetTemplateChild("LeftPanel"), LeftItems);
			AddItemsToPanel((Panel)GetTemplateChild("RightPanel"), RightItems);
			BindBackgrounds();
		}
	}
}
