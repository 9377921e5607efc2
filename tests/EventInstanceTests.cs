/*
 * Checks that EventInstance, given an event name and a target object, can add a handler to that
 * event and remove it again.
 */
using System;
using DevExpress.Xpf.DemoBase.DemoTesting;
using Xunit;

namespace DevExpress.Xpf.DemoBase.Tests {
	public class EventInstanceTests {
		class Source {
			public event EventHandler Changed;
			public void RaiseChanged() {
				if(Changed != null)
					Changed(this, EventArgs.Empty);
			}
		}

		[Fact]
		public void AddsAndRemovesAHandlerOnAnEventFoundByName() {
			var source = new Source();
			int calls = 0;
			EventHandler handler = (sender, e) => calls++;
			var eventInstance = new EventInstance("Changed", source);
			eventInstance.AddHandler(handler);
			source.RaiseChanged();
			eventInstance.RemoveHandler(handler);
			source.RaiseChanged();
			// calls is 1 because only the raise before RemoveHandler reaches the handler; the same
			// delegate instance goes to both calls, so removal matches it.
			Assert.Equal(1, calls);
		}
	}
}
