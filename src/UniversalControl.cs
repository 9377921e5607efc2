/*
 * Control and ContentPresenter bases that route template application and end of initialization
 * through virtual methods; an override of EndInitCore must call the base method to reach the base
 * EndInit.
 */
using System.Windows.Controls;

namespace DevExpress.Xpf.DemoBase {
	public class UniversalControl : Control {
		public override void OnApplyTemplate() {
			base.OnApplyTemplate();
			OnApplyTemplateOverride();
		}
		protected virtual void OnApplyTemplateOverride() { }
		public override void EndInit() {
			EndInitCore();
		}
		protected virtual void EndInitCore() {
			base.EndInit();
		}
	}

	public class UniversalPresenter : ContentPresenter {
	}
}
