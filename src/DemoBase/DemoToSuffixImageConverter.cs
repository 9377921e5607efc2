/*
 * Picks the badge for a single demo rather than for a group, reusing the base class's updated
 * images and adding new-demo images. Each property read calls DataHelper.GetImage again.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using DevExpress.Xpf.DemoBase.DemoData;

namespace DevExpress.Xpf.DemoBase.DemoBase {
    public class DemoToSuffixImageConverter : GroupToSuffixImageConverter {
        public static ImageSource NewSmallImage {
            get {
                return DataHelper.GetImage("/Images/NewUpdated/NewSmall.png", true);
            }
        }

        public static ImageSource NewImage {
            get {
                return DataHelper.GetImage("/Images/NewUpdated/New.png", true);
            }
        }

        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture) {
            DemoDescription demo = value as DemoDescription;
            // Input that is not a demo, including null, yields no image.
            if(demo == null) return null;
            // Updated wins over new, so a demo flagged as both shows the updated badge, and one
            // flagged as neither gives null.
            if(demo.IsUpdated) {
                return parameter as string == "Large" ? UpdatedImage : UpdatedSmallImage;
            }
            if(demo.IsNew) {
                return parameter as string == "Large" ? NewImage : NewSmallImage;
            }
            return null;
        }

        /// <summary>
        /// The value is handed back unchanged.
        /// </summary>
        public override object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) { return value; }
    }
}
