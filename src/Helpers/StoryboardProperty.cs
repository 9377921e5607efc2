/*
 * Registers dependency properties typed as Storyboard on a given owner type, with a default
 * storyboard and an optional change callback.
 */
using System;
using System.Windows;
using System.Windows.Media.Animation;

namespace DevExpress.Xpf.DemoBase.Helpers {
	public static class StoryboardProperty {
		public static DependencyProperty Register(string name, Type ownerType, Storyboard defaultValue) {
			return Register(name, ownerType, defaultValue, null);
		}
		public static DependencyProperty Register(string name, Type ownerType, Storyboard defaultValue, PropertyChangedCallback callback) {
			// A default Storyboard given here is one object, shared by every owner instance that
			// has no local value.
			return DependencyProperty.Register(name, typeof(Storyboard), ownerType, new PropertyMetadata(defaultValue, callback));
		}
	}
}
