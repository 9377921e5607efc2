/*
 * A control that carries one Paragraph, filled from its XAML content.
 */
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Markup;

namespace DevExpress.Xpf.DemoBase.DemosHelpers.Grid {
    [ContentProperty("Paragraph")]
    public class ParagraphContainer : Control {
        public Paragraph Paragraph { get; set; }
    }
}
