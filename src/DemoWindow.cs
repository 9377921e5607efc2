/*
 * Main demo window. It hosts the shared main control in a centered window of at least 1200 by 780.
 * Once loaded, it adds the code language to its title and starts automated testing when needed. It
 * refuses to close while the current demo module will not let the user leave.
 */
using System.Windows;
using System.Windows.Controls;
using DevExpress.Xpf.DemoBase.DemoBase;
using DevExpress.Xpf.DemoBase.DemoTesting;
using DevExpress.Xpf.DemoBase.Helpers;
using DevExpress.Xpf.DemoBase.DemoData;

namespace DevExpress.Xpf.DemoBase {
    public class DemoWindow : DemoWindowBase {
        public DemoWindow() {
            Loaded += new RoutedEventHandler(OnLoaded);
            Closing += new System.ComponentModel.CancelEventHandler(OnClosing);
            AddChild(DemoBaseParts.GetMainControl());
            WindowStartupLocation = WindowStartupLocation.CenterScreen;
            MinWidth = 1200;
            MinHeight = 780;
            Width = 1200;
            Height = 780;
        }
        void OnLoaded(object sender, RoutedEventArgs e) {
            if (DemoHelper.IsCSLanguage)
                Title += " (C# code)";
            else
                Title += " (VB code)";
            DemoTestingHelper.StartTestingIfNeeded(this);
        }
        void OnClosing(object sender, System.ComponentModel.CancelEventArgs e) {
            // Closing is cancelled whenever the current demo module reports that it cannot be
            // left.
            e.Cancel = !DemoBasePartsBase.Parts.DemoValuableInfo.CanLeave();
        }
    }
}
