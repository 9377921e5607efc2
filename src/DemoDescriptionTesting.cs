/*
 * Decides whether a demo description's image and description text must be tested. An attached flag
 * lets a description opt out, but once today's date reaches a fixed freeze date the opt-out is
 * ignored and setting the flag to true throws.
 */
using System;
using System.Windows;
using DevExpress.Xpf.DemoBase.DemoData;

namespace DevExpress.Xpf.DemoBase {
    public class DemoDescriptionTesting : DependencyObject {
		static readonly DateTime CodeFreezeDate = new DateTime(2010, 10, 1);

		public static readonly DependencyProperty SkipTestsProperty =
			DependencyProperty.RegisterAttached("SkipTests", typeof(bool), typeof(DemoDescriptionTesting), new PropertyMetadata(false, OnSkipTestChanged));

		static void OnSkipTestChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
			// Only turning the flag on is rejected, so clearing it back to false always succeeds.
			if((bool)e.NewValue && IsLabel)
				throw new InvalidOperationException("Testing can't be skipped");
		}

		public static bool IsLabel { get { return DateTime.Today >= CodeFreezeDate; } }

		public static bool GetSkipTests(DependencyObject d) {
			return (bool)d.GetValue(SkipTestsProperty);
		}
		public static void SetSkipTests(DependencyObject d, bool value) {
			d.SetValue(SkipTestsProperty, value);
		}

		public static bool ShouldTestImageAndDescriptionText(DemoDescription demoDescription) {
			if(IsLabel)
				return true;
			return !GetSkipTests(demoDescription);
		}
	}
}
