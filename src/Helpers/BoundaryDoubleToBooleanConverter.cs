/*
 * Maps a nullable double against a configurable Boundary. One converter gives whether the value is
 * above it, and the other gives a piecewise value; both work one way only.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace DevExpress.Xpf.DemoBase.Helpers {
	public class BoundaryDoubleToBooleanConverter : IValueConverter {
		public double Boundary { get; set; }

		#region IValueConverter Members

		public object Convert(object value, Type targetType, object parameter, CultureInfo culture) {
			if(!(value is double?)) return false;
			return ((double?)value).Value > Boundary;
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) {
			throw new NotSupportedException();
		}


		#endregion
	}

	public class BoundaryDoubleConverter : IValueConverter {
		public double Boundary { get; set; }
		public double LowValue { get; set; }
		public double Factor { get; set; }
		public double Base { get; set; }
		#region IValueConverter Members

		public object Convert(object value, Type targetType, object parameter, CultureInfo culture) {
			if(!(value is double?)) return 0d;
			var val = ((double?)value).Value;

			// Below Boundary the result is the flat LowValue, and from Boundary up it grows
			// linearly from Base. With Boundary 10, Base 2 and Factor 0.5, an input of 14 gives 2
			// + 0.5 * 4 = 4, and exactly 10 gives Base.
			return val < Boundary ? LowValue : Base + Factor * (val - Boundary);
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) {
			throw new NotSupportedException();
		}

		#endregion
	}
}
