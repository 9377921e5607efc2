/*
 * List item for the group list that makes itself the list's selected-item control on a left click,
 * or after the pointer rests on it for 0.2 seconds. The timer starts on enter and stops on leave,
 * so quickly passing over an item selects nothing.
 */
using System;
using System.Windows.Input;
using System.Windows.Threading;

namespace DevExpress.Xpf.DemoBase.Helpers {
	public class GroupListBoxItem : NavigatorListBoxItem {
		DispatcherTimer timer;

		public GroupListBoxItem() {
			DefaultStyleKey = typeof(GroupListBoxItem);
			timer = new DispatcherTimer();
			timer.Interval = TimeSpan.FromSeconds(0.2);
			timer.Tick += OnTimerTick;
		}

		protected override void OnMouseEnter(MouseEventArgs e) {
			base.OnMouseEnter(e);
			timer.Start();
		}
		protected override void OnMouseLeave(MouseEventArgs e) {
			base.OnMouseLeave(e);
			timer.Stop();
		}
		protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e) {
			base.OnMouseLeftButtonDown(e);
			Select();
		}
		
		private void OnTimerTick(object sender, EventArgs e) { Select(); }
		private void Select() {
			ListBoxAnimationHelper.SetSelectedItemControl(ParentList, this);
		}
	}
}
