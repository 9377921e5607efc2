/*
 * Attached properties and storyboards that animate a selection marker for a list box. Setting
 * OffsetLike on a marker to a GroupListBoxItem animates the marker's Height to that item's
 * vertical offset in its parent list, and sets the list's Opacity to 0. When the height storyboard
 * completes, DelayedSelectedItemControl catches up with SelectedItemControl and Opacity returns to
 * 1. Each Opacity change drives AnimatedOpacity through a second storyboard. Setting UseAnimation
 * to false makes the next move and fade instant, and the handlers then set it back to true.
 */
using System;
using System.Windows;
using System.Windows.Media.Animation;

namespace DevExpress.Xpf.DemoBase.Helpers {
	public class ListBoxAnimationHelper {
		public static readonly DependencyProperty SelectedItemControlProperty = 
			DependencyProperty.RegisterAttached("SelectedItemControl", typeof(object),
			typeof(ListBoxAnimationHelper), new PropertyMetadata(null));
		/// <summary>
		/// Lags behind SelectedItemControl: it is copied from it only when the height move
		/// completes, or at once when animation is off.
		/// </summary>
		public static readonly DependencyProperty DelayedSelectedItemControlProperty =
			DependencyProperty.RegisterAttached("DelayedSelectedItemControl", typeof(object),
			typeof(ListBoxAnimationHelper), new PropertyMetadata(null));
		/// <summary>
		/// The change handler casts the new value to GroupListBoxItem and reads its ParentList, so
		/// both must be present.
		/// </summary>
		public static readonly DependencyProperty OffsetLikeProperty = 
			DependencyProperty.RegisterAttached("OffsetLike", typeof(object),
			typeof(ListBoxAnimationHelper), new PropertyMetadata(null, OffsetLikeChanged));
		/// <summary>
		/// Animated value written by the Opacity storyboard, while Opacity holds the requested end
		/// value.
		/// </summary>
		public static readonly DependencyProperty AnimatedOpacityProperty = 
			DependencyProperty.RegisterAttached("AnimatedOpacity", typeof(double),
			typeof(ListBoxAnimationHelper), new PropertyMetadata(1.0));
		public static readonly DependencyProperty OpacityProperty = 
			DependencyProperty.RegisterAttached("Opacity", typeof(double),
			typeof(ListBoxAnimationHelper), new PropertyMetadata(1.0, OpacityChanged));
		/// <summary>
		/// Created on first use for each marker and reused for later moves.
		/// </summary>
		public static readonly DependencyProperty HeightStoryboardProperty =
			DependencyProperty.RegisterAttached("HeightStoryboard", typeof(Storyboard),
			typeof(ListBoxAnimationHelper), new PropertyMetadata(null));
		public static readonly DependencyProperty ItemContentFadeStoryboardProperty =
			DependencyProperty.RegisterAttached("ItemContentFadeStoryboard", typeof(Storyboard),
			typeof(ListBoxAnimationHelper), new PropertyMetadata(null));
		public static readonly DependencyProperty UseAnimationProperty =
			DependencyProperty.RegisterAttached("UseAnimation", typeof(bool),
			typeof(ListBoxAnimationHelper), new PropertyMetadata(true));

		public static void SetSelectedItemControl(DependencyObject element, object value) {
			element.SetValue(SelectedItemControlProperty, value);
		}
		public static object GetSelectedItemControl(DependencyObject element) {
			return element.GetValue(SelectedItemControlProperty);
		}
		
		public static void SetDelayedSelectedItemControl(DependencyObject element, object value) {
			element.SetValue(DelayedSelectedItemControlProperty, value);
		}
		public static object GetDelayedSelectedItemControl(DependencyObject element) {
			return element.GetValue(DelayedSelectedItemControlProperty);
		}

		public static void SetOffsetLike(DependencyObject element, object value) {
			element.SetValue(OffsetLikeProperty, value);
		}
		public static object GetOffsetLike(DependencyObject element) {
			return element.GetValue(OffsetLikeProperty);
		}
		
		public static void SetAnimatedOpacity(DependencyObject element, double value) {
			element.SetValue(AnimatedOpacityProperty, value);
		}
		public static double GetAnimatedOpacity(DependencyObject element) {
			return (double)element.GetValue(AnimatedOpacityProperty);
		}

		public static void SetOpacity(DependencyObject element, double value) {
			element.SetValue(OpacityProperty, value);
		}
		public static double GetOpacity(DependencyObject element) {
			return (double)element.GetValue(OpacityProperty);
		}

		public static void SetHeightStoryboard(DependencyObject element, Storyboard value) {
			element.SetValue(HeightStoryboardProperty, value);
		}
		public static Storyboard GetHeightStoryboard(DependencyObject element) {
			return (Storyboard)element.GetValue(HeightStoryboardProperty);
		}

		public static void SetItemContentFadeStoryboard(DependencyObject element, Storyboard value) {
			element.SetValue(ItemContentFadeStoryboardProperty, value);
		}
		public static Storyboard GetItemContentFadeStoryboard(DependencyObject element) {
			return (Storyboard)element.GetValue(ItemContentFadeStoryboardProperty);
		}

		public static void SetUseAnimation(DependencyObject element, bool value) {
			element.SetValue(UseAnimationProperty, value);
		}
		public static bool GetUseAnimation(DependencyObject element) {
			return (bool)element.GetValue(UseAnimationProperty);
		}

		/// <summary>
		/// Reuses one storyboard with a single 0.3 s DoubleAnimation per marker, and stops any run
		/// in progress first. Example: an item at Y=120 with a marker ActualHeight of 40 animates
		/// the height from 40 to 120 and fades the list to 0. Without animation, From equals To, so
		/// the height snaps to 120.
		/// </summary>
		private static void OffsetLikeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
			GroupListBoxItem element = e.NewValue as GroupListBoxItem;
			Storyboard heightStoryboard = ListBoxAnimationHelper.GetHeightStoryboard(d);
			if (heightStoryboard == null) {
				heightStoryboard = new Storyboard();
				ListBoxAnimationHelper.SetHeightStoryboard(d, heightStoryboard);
			}
			heightStoryboard.Stop();
			DoubleAnimation heightAnimation = heightStoryboard.Children.Count == 0 ? null :
				(DoubleAnimation)heightStoryboard.Children[0];
			if (heightAnimation == null) {
				heightAnimation = new DoubleAnimation();
				heightAnimation.Duration = new Duration(TimeSpan.FromSeconds(0.3));
				Storyboard.SetTarget(heightAnimation, d);
				Storyboard.SetTargetProperty(heightAnimation, new PropertyPath(FrameworkElement.HeightProperty));
				heightStoryboard.Children.Add(heightAnimation);
				// Attached only when the animation is first built, so it reads ParentList from the
				// element of that first change.
				heightStoryboard.Completed += new EventHandler((s, ea) => {
					OnHeightStoryboardCompleted(element.ParentList);
				});
			}
			// Translating the origin gives the item's top edge relative to its list, so the marker
			// height becomes the distance from the list top to the item.
			heightAnimation.To = element.TranslatePoint(new Point(), element.ParentList).Y;
			if (GetUseAnimation(element.ParentList)) {
				heightAnimation.From = ((FrameworkElement)d).ActualHeight;
				SetOpacity(element.ParentList, 0.0);
			} else {
				heightAnimation.From = heightAnimation.To;
				SetDelayedSelectedItemControl(element.ParentList, GetSelectedItemControl(element.ParentList));
				SetOpacity(element.ParentList, 1.0);
			}
			// Must follow SetOpacity, because OpacityChanged reads UseAnimation when opacity is
			// set; only that one move stays instant.
			SetUseAnimation(element.ParentList, true);
			heightStoryboard.Begin();
		}

		/// <summary>
		/// Runs AnimatedOpacity from the old Opacity to the new one over 0.2 s. When UseAnimation
		/// is false on the same element, it jumps in zero time. Example: Opacity going from 1 to 0
		/// with animation fades AnimatedOpacity from 1 to 0.
		/// </summary>
		private static void OpacityChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
			Storyboard opacityStoryboard =
				ListBoxAnimationHelper.GetItemContentFadeStoryboard(d);
			if (opacityStoryboard == null) {
				opacityStoryboard = new Storyboard();
				ListBoxAnimationHelper.SetItemContentFadeStoryboard(d, opacityStoryboard);
			}
			opacityStoryboard.Stop();
			DoubleAnimation opacityAnimation = opacityStoryboard.Children.Count == 0 ? null :
				(DoubleAnimation)opacityStoryboard.Children[0];
			if (opacityAnimation == null) {
				opacityAnimation = new DoubleAnimation();
				Storyboard.SetTarget(opacityAnimation, d);
				Storyboard.SetTargetProperty(opacityAnimation, new PropertyPath(ListBoxAnimationHelper.AnimatedOpacityProperty));
				opacityStoryboard.Children.Add(opacityAnimation);
			}
			opacityAnimation.Duration = GetUseAnimation(d) ? 
				new Duration(TimeSpan.FromSeconds(0.2)) : new Duration(TimeSpan.FromSeconds(0));
			opacityAnimation.To = (double)e.NewValue;
			opacityAnimation.From = GetUseAnimation(d) ? 
				(double)e.OldValue : (double)e.NewValue;
			opacityStoryboard.Begin();
		}

		/// <summary>
		/// Runs when a height move finishes: it publishes the delayed control, fades the list back
		/// in and sets animation back on.
		/// </summary>
		private static void OnHeightStoryboardCompleted(DependencyObject listBox) {
			SetDelayedSelectedItemControl(listBox, GetSelectedItemControl(listBox));
			SetOpacity(listBox, 1.0);
			SetUseAnimation(listBox, true);
		}
	}
}
