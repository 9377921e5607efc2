/*
 * Stand-in for the outside component library's framework version check.
 */
using System;
using System.Windows;

namespace DevExpress.Xpf.Utils.Native {
	public static class ValidateFrameworkVersionHelper {
		static readonly Version RequiredVersion = new Version(4, 0);
		public static bool Perform(string format) {
			if(Environment.Version >= RequiredVersion)
				return true;
			MessageBox.Show(string.Format(format, RequiredVersion.ToString(2)));
			return false;
		}
	}
}
