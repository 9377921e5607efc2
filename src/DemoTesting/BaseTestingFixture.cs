/*
 * Runs queued test actions in order on the UI dispatcher and shuts the application down with an
 * exit code once the queue is empty. Each action either starts at once or is parked as the waiting
 * action until its start condition holds. A 100 ms background timer polls that condition, and also
 * polls a separate current condition action, which it checks first.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Threading;
using DevExpress.Xpf.DemoBase.TestUtils;

namespace DevExpress.Xpf.DemoBase.DemoTesting {
	public delegate bool Condition();
	public delegate UIElement GetUIElementDelegate();

	public abstract class BaseTestingFixture {
		readonly Queue<TestActionBase> actions = new Queue<TestActionBase>();
		TestActionBase waitingAction;
		DispatcherTimer pollTimer;
		int nextActionId;
		internal ConditionAction currentConditionAction;

		public FrameworkElement RootElementInstance { get; private set; }

		protected abstract void CreateActions();

		protected void AddAction(TestActionBase action) {
			// IDs follow the order in which actions are enqueued, starting from 0.
			action.ID = nextActionId++;
			actions.Enqueue(action);
		}
		public void Start(FrameworkElement rootElement) {
			RootElementInstance = rootElement;
			CreateActions();
			// This constructor overload starts the timer right away, and background priority keeps
			// polling behind layout and input.
			pollTimer = new DispatcherTimer(TimeSpan.FromMilliseconds(100), DispatcherPriority.Background, OnPollTimerTick, rootElement.Dispatcher);
			ProcessNextAction();
		}
		public void ProcessNextAction() {
			if(actions.Count == 0) {
				Finish();
				return;
			}
			TestActionBase action = actions.Dequeue();
			// Only one parked action is kept, and the timer tick starts it once its condition
			// turns true.
			if(action.StartCondition == null || action.StartCondition())
				action.Start(this);
			else
				waitingAction = action;
		}
		public void UpdateLayoutAndDoEvents() {
			RootElementInstance.UpdateLayout();
			DispatcherFrame frame = new DispatcherFrame();
			// The frame exits only when this background callback runs, which comes after queued
			// work of higher priority such as layout and rendering.
			RootElementInstance.Dispatcher.BeginInvoke(DispatcherPriority.Background, new DispatcherOperationCallback(f => {
				((DispatcherFrame)f).Continue = false;
				return null;
			}), frame);
			Dispatcher.PushFrame(frame);
		}
		void OnPollTimerTick(object sender, EventArgs e) {
			if(currentConditionAction != null) {
				if(!currentConditionAction.Condition()) return;
				ConditionAction conditionAction = currentConditionAction;
				// Cleared before DoAction so that a new condition action set during DoAction is
				// not overwritten afterwards.
				currentConditionAction = null;
				conditionAction.DoAction();
			} else if(waitingAction != null && waitingAction.StartCondition()) {
				TestActionBase action = waitingAction;
				waitingAction = null;
				action.Start(this);
			}
		}
		void Finish() {
			pollTimer.Stop();
			Console.WriteLine("{0} passed, {1} failed", AssertLog.PassedCount, AssertLog.FailedCount);
			// Exit code 1 signals at least one failed assertion.
			Application.Current.Shutdown(AssertLog.FailedCount > 0 ? 1 : 0);
		}
	}
}
