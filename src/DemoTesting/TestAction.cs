/*
 * Defines the kinds of step a testing fixture runs one after another. Start stores the fixture,
 * and each step runs its delegate at its own moment: at once, after a dispatcher callback, after
 * layout and pending events, or when an event or timer fires. DoAction then asks the fixture for
 * the next step, so the chain advances only as steps finish. ConditionAction instead hands itself
 * to the fixture.
 */
using System;
using System.Windows.Threading;

namespace DevExpress.Xpf.DemoBase.DemoTesting {
    public abstract class TestActionBase {
		BaseTestingFixture fixture;
		internal int ID { get; set; }
		internal Condition StartCondition { get; private set; }
		Action Action { get; set; }

		protected TestActionBase(Action action) : this(action, null) { }

        protected TestActionBase(Action action, Condition startCondition) {
			Action = action;
            StartCondition = startCondition;
        }

		public virtual void Start(BaseTestingFixture fixture) {
			this.fixture = fixture;
		}

		public void DoAction() {
			DoAction(true);
		}

		/// <summary>
		/// Passing false runs the delegate without advancing the chain. Start must have set the
		/// fixture first, or ProcessNextAction is called on null.
		/// </summary>
		public void DoAction(bool processNextAction) {
			if(Action != null)
				Action();
			if(processNextAction)
				fixture.ProcessNextAction();
		}
    }

    /// <summary>
    /// Behaves like SimpleAction, differing only in carrying a StartCondition.
    /// </summary>
    public class StartConditionAction : TestActionBase {
		public StartConditionAction(Action action, Condition startCondition) : base(action, startCondition) { }

		public override void Start(BaseTestingFixture fixture) {
            base.Start(fixture);
            DoAction();
        }
    }

    public class SimpleAction : TestActionBase {
		public SimpleAction(Action action) : base(action) { }

		public override void Start(BaseTestingFixture fixture) {
			base.Start(fixture);
			DoAction();
		}
    }

    public class ConditionAction : TestActionBase {
        public Condition Condition { get; private set; }

		public ConditionAction(Condition condition, Action action) : base(action) {
			Condition = condition;
		}

		public override void Start(BaseTestingFixture fixture) {
			base.Start(fixture);
            // The step neither runs its delegate nor advances the chain here; both are left to the
            // fixture through currentConditionAction.
            fixture.currentConditionAction = this;
        }
    }

    public abstract class EventActionBase : TestActionBase {
        Action preeventAction;

        protected abstract void UnsubscribeEvent();
        protected abstract void SubscribeEvent();

		protected EventActionBase(Action action, Action preeventAction):base(action) {
            this.preeventAction = preeventAction;
        }

		protected EventActionBase(Action action, Condition startCondition, Action preeventAction) : base(action, startCondition) {
			this.preeventAction = preeventAction;
		}

		public override void Start(BaseTestingFixture fixture) {
			base.Start(fixture);
			// Subscribing before the pre-event action runs means an event raised synchronously by
			// that action is still caught.
			SubscribeEvent();
			if(preeventAction != null)
					preeventAction();
		}
	  
		protected void OnEvent(object sender, EventArgs e) {
			// Unsubscribing first makes the step one-shot, so a second firing or a later timer
			// tick cannot run the action or advance the fixture twice.
			UnsubscribeEvent();
			DoAction();
		}
	}

	public class EventAction : EventActionBase {
		EventInstanceBase eventInstance;
		
		public EventAction(EventInstanceBase eventInstance, Action action, Condition startCondition, Action preeventAction):  base(action, startCondition, preeventAction) {
            this.eventInstance = eventInstance;
		}

		protected override void SubscribeEvent() {
			this.eventInstance.AddHandler(OnEvent);
		}

		protected override void UnsubscribeEvent() {
			this.eventInstance.RemoveHandler(OnEvent);
		}
	}

	public class DispatcherTimerAction : EventActionBase {
		readonly DispatcherPriority priority;
		readonly TimeSpan interval;
		DispatcherTimer timer;

		public DispatcherTimerAction(TimeSpan interval, Action action) : this(DispatcherPriority.Background, interval, action) { }
		public DispatcherTimerAction(DispatcherPriority priority, TimeSpan interval, Action action) : base(action, null) { 
			this.priority = priority;
			this.interval = interval;
		}

		protected override void SubscribeEvent() {
			// A new timer is created on every subscription, so the first tick after one interval
			// ends the step, and UnsubscribeEvent stops that timer.
			this.timer = new DispatcherTimer(priority);
			this.timer.Interval = interval;
			this.timer.Tick += OnEvent;
			this.timer.Start();
		}

		protected override void UnsubscribeEvent() {
			this.timer.Tick -= OnEvent;
			this.timer.Stop();
		}
	}

	public class DispatcherBeginInvokeAction : TestActionBase {
		readonly DispatcherPriority priority;

		public DispatcherBeginInvokeAction(DispatcherPriority priority, Action action) : base(action) {
			this.priority = priority;
		}
		public override void Start(BaseTestingFixture fixture) {
			base.Start(fixture);
			// Start returns at once, and DoAction runs later on the root element's dispatcher once
			// work of higher priority has been processed.
			fixture.RootElementInstance.Dispatcher.BeginInvoke(new System.Threading.ThreadStart(DoAction), priority);
		}
	}

    public class UpdateLayoutAndDoEventsAction : TestActionBase {
		public UpdateLayoutAndDoEventsAction(Action action) : base(action) { }

		public override void Start(BaseTestingFixture fixture) {
			base.Start(fixture);
			fixture.UpdateLayoutAndDoEvents();
			DoAction();
		}
	}
}
