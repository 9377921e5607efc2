/*
 * Turns a collection-view group of demos into an "updated" badge image. It returns the large or
 * small badge as soon as any demo in the group is updated, and null otherwise.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using DevExpress.Xpf.DemoBase.DemoData;

namespace DevExpress.Xpf.DemoBase.DemoBase {
    public class GroupToSuffixImageConverter : IValueConverter {
        public static ImageSource UpdatedSmallImage {
            get {
                return DataHelper.GetImage("/Images/NewUpdated/UpdatedSmall.png", true);
            }
        }
        public static ImageSource UpdatedImage {
            get {
                return DataHelper.GetImage("/Images/NewUpdated/Updated.png", true);
            }
        }
        public virtual object Convert(object value, Type targetType, object parameter, CultureInfo culture) {
            var group = value as CollectionViewGroup;
            if(group == null || group.Items == null) return null;
            // Every item is cast to DemoDescription, so a group holding any other type throws
            // InvalidCastException.
            foreach(DemoDescription demo in group.Items) {
                // Only the exact string "Large" picks the large image; any other parameter,
                // including null, gives the small one.
                if(demo.IsUpdated) return parameter as string == "Large" ? UpdatedImage : UpdatedSmallImage;
            }
            return null;
        }

        public virtual object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) { return value; }
    }
}
