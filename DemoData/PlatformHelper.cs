/*
 * Reads the DemoCenterUrl app setting, using an empty string when the setting is missing.
 */
using System.Configuration;

namespace DevExpress.Xpf.DemoBase.DemoData {
	public static class PlatformHelper {
		public static string GetDomainUrl(bool secure) {
			string url = ConfigurationManager.AppSettings["DemoCenterUrl"] ?? string.Empty;
			return secure && url.StartsWith("http://") ? "https://" + url.Substring("http://".Length) : url;
		}
	}
}
