/*
 * Gives DemoModuleControl a UI Automation peer that passes the control to the base element peer
 * and keeps it, exposed read-only, in DemoModuleControl.
 */
using System.Windows.Automation.Peers;
using DevExpress.Xpf.DemoBase.DemoData;

namespace DevExpress.Xpf.DemoBase {
    public class DemoModuleControlAutomationPeer : FrameworkElementAutomationPeer {
        DemoModuleControl demoModuleControl;
        public DemoModuleControl DemoModuleControl { get { return demoModuleControl; } }
        public DemoModuleControlAutomationPeer(DemoModuleControl moduleControl) : base(moduleControl) {
            demoModuleControl = moduleControl;
        }
    }
}
