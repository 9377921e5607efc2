/*
 * Puts one add/remove interface over two kinds of event, so test steps can wait on either one. One
 * kind is a CLR event found by name through reflection. The other is a WPF routed event on an
 * element fetched lazily, where each plain EventHandler is wrapped in a RoutedEventHandler and the
 * mapping is kept so removal passes the same wrapper.
 */
using System;
using System.Reflection;
using System.Windows;
using DevExpress.Xpf.DemoBase.Helpers;

namespace DevExpress.Xpf.DemoBase.DemoTesting {
    public abstract class EventInstanceBase {
        public abstract void AddHandler(EventHandler handler);

        public abstract void RemoveHandler(EventHandler handler);
	}

	public class RoutedEventInstance : EventInstanceBase {
		UniqueConverter<EventHandler, RoutedEventHandler> handlers;

        public RoutedEventInstance(RoutedEvent routedEvent, GetUIElementDelegate getUIElementDelegate) {
			handlers = new UniqueConverter<EventHandler, RoutedEventHandler>(CreateRoutedEventHandler);
			RoutedEvent = routedEvent;
            GetUIElementDelegate = getUIElementDelegate;
        }

		public RoutedEvent RoutedEvent { get; private set; }
        public GetUIElementDelegate GetUIElementDelegate { get; private set; }
        public UIElement UIElement { get; private set; }


        public override void AddHandler(EventHandler handler) {
            // The element is resolved when the handler is added, not in the constructor, so it can
            // be created after this instance. RemoveHandler uses the element stored here and then
            // clears it, so adds and removes must alternate.
            UIElement = GetUIElementDelegate();
            RoutedEventHandler routedEventHandler = handlers.Convert(handler);
            UIElement.AddHandler(RoutedEvent, routedEventHandler);
        }

        public override void RemoveHandler(EventHandler handler) {
            RoutedEventHandler routedEventHandler = handlers.Release(handler);
            UIElement.RemoveHandler(RoutedEvent, routedEventHandler);
            UIElement = null;
        }

		RoutedEventHandler CreateRoutedEventHandler(EventHandler eventHandler) {
			return (d, e) => eventHandler(d, e);
		}
	}

	public class EventInstance : EventInstanceBase {
        public EventInstance(string eventName, object sender) {
			// GetEvent looks for a public event on the sender's runtime type and returns null for
			// an unknown name; the add and remove calls would then throw NullReferenceException.
			this.EventInfo = sender.GetType().GetEvent(eventName);
			this.Sender = sender;
		}

		public EventInfo EventInfo { get; private set; }
		public object Sender { get; private set; }

		public override void AddHandler(EventHandler handler) {
			EventInfo.AddEventHandler(Sender, handler);
		}

		public override void RemoveHandler(EventHandler handler) {
			EventInfo.RemoveEventHandler(Sender, handler);
		}
	}
}
