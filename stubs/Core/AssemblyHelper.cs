/*
 * Stand-in for the outside component library's assembly and resource helpers.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows;

namespace DevExpress.Xpf.Utils {
	public static class AssemblyHelper {
		public static string GetPartialName(Assembly assembly) {
			return assembly.GetName().Name;
		}
		public static Uri GetResourceUri(Assembly assembly, string path) {
			return new Uri(string.Format("pack://application:,,,/{0};component/{1}", GetPartialName(assembly), path.TrimStart('/')));
		}
		// isFullName false: the name is the end of the manifest name, after the default namespace.
		public static Stream GetEmbeddedResourceStream(Assembly assembly, string name, bool isFullName) {
			foreach(string resourceName in assembly.GetManifestResourceNames()) {
				if(resourceName == name || !isFullName && resourceName.EndsWith("." + name, StringComparison.Ordinal))
					return assembly.GetManifestResourceStream(resourceName);
			}
			return null;
		}
	}

	public static class FrameworkElementExtensions {
		public static void SetDefaultStyleKey(this FrameworkElement element, object key) {
			element.SetValue(StyleKeyAccess.Property, key);
		}
		class StyleKeyAccess : FrameworkElement {
			internal static readonly DependencyProperty Property = DefaultStyleKeyProperty;
		}
	}
}
