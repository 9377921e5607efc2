/*
 * Lets a binding set a Run's text through an attached string property; each change copies the new
 * value into Run.Text.
 */
using System.Data;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;

namespace DevExpress.Xpf.DemoBase {
    public class BindableRun {
        public static readonly DependencyProperty BindableTextProperty = DependencyProperty.RegisterAttached("BindableText", typeof(string), typeof(BindableRun), new PropertyMetadata(string.Empty, OnBindableTextChanged));

        public static string GetBindableText(DependencyObject obj) {
            return (string)obj.GetValue(BindableTextProperty);
        }
        public static void SetBindableText(DependencyObject obj, string value) {
            obj.SetValue(BindableTextProperty, value);
        }

        /// <summary>
        /// Attaching it to anything but a Run throws InvalidCastException on the first change. The
        /// default empty string raises no change, so it never reaches the cast.
        /// </summary>
        private static void OnBindableTextChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
            ((Run)d).Text = GetBindableText(d); 
        }
    }
}
