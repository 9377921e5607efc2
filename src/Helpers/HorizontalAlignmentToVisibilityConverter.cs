/*
 * Maps a HorizontalAlignment to Visibility for one-way bindings: Stretch gives Visible, while any
 * other alignment or a non-alignment value gives Collapsed.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace DevExpress.Xpf.DemoBase.Helpers {
	public class HorizontalAlignmentToVisibilityConverter : IValueConverter {
		public bool Inverted { get; set; }

		public object Convert(object value, Type targetType, object parameter, CultureInfo culture) {
			bool stretched = value is HorizontalAlignment && (HorizontalAlignment)value == HorizontalAlignment.Stretch;
			// The != between stretched and Inverted works as exclusive or, so Inverted swaps both
			// results, and Stretch with Inverted true gives Collapsed.
			return stretched != Inverted ? Visibility.Visible : Visibility.Collapsed;
		}
		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) {
			throw new NotSupportedException();
		}
	}
}
