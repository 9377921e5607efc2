/*
 * Attached FadableText property for a TextBlock. The block fades in when text appears and fades
 * out when the value becomes null, and the last non-empty text stays shown during the fade-out.
 * Each element gets one 0.3 s opacity storyboard, created on first use and then reused.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace DevExpress.Xpf.DemoBase.Helpers {
	public class TextBoxAnimationHelper {
		public static readonly DependencyProperty FadableTextProperty = 
			DependencyProperty.RegisterAttached("FadableText", typeof(object),
			typeof(TextBoxAnimationHelper), new PropertyMetadata(null, TextChanged));
		public static readonly DependencyProperty FadeStoryboardProperty =
			DependencyProperty.RegisterAttached("FadeStoryboard", typeof(Storyboard),
			typeof(TextBoxAnimationHelper), new PropertyMetadata(null));

		public static void SetFadableText(DependencyObject element, object value) {
			element.SetValue(FadableTextProperty, value);
		}
		public static object GetFadableText(DependencyObject element) {
			return element.GetValue(FadableTextProperty);
		}

		public static void SetFadeStoryboard(DependencyObject element, Storyboard value) {
			element.SetValue(FadeStoryboardProperty, value);
		}
		public static Storyboard GetFadeStoryboard(DependencyObject element) {
			return (Storyboard)element.GetValue(FadeStoryboardProperty);
		}

		private static void TextChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
			// A null or empty value leaves Text unchanged, which keeps the old text visible while
			// it fades. The casts require string values and a TextBlock target.
			if (!string.IsNullOrEmpty((string)e.NewValue))
				((TextBlock)d).Text = (string)e.NewValue;
			// Only changes to or from null animate; replacing one non-null text with another just
			// swaps Text with no fade.
			if (e.NewValue != null && e.OldValue != null) return;
			Storyboard fadeStoryboard = GetFadeStoryboard(d);
			if (fadeStoryboard == null) {
				fadeStoryboard = new Storyboard();
				SetFadeStoryboard(d, fadeStoryboard);
			}
			// Paused rather than stopped, so the current opacity is held. Because no From is set,
			// the next run starts from where the last fade left off.
			fadeStoryboard.Pause();
			DoubleAnimation fadeAnimation = fadeStoryboard.Children.Count == 0 ? null :
				(DoubleAnimation)fadeStoryboard.Children[0];
			if (fadeAnimation == null) {
				fadeAnimation = new DoubleAnimation() { 
					Duration = new Duration(TimeSpan.FromSeconds(0.3)) 
				};
				Storyboard.SetTarget(fadeAnimation, d);
				Storyboard.SetTargetProperty(fadeAnimation, new PropertyPath(UIElement.OpacityProperty));
				fadeStoryboard.Children.Add(fadeAnimation);			
			}
			fadeAnimation.To = e.NewValue == null ? 0.0 : 1.0;
			fadeStoryboard.Begin();
		}
	}
}
