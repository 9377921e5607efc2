/*
 * Flags for where a demo is shown, plus the two source languages.
 */
using System;

namespace DevExpress.Xpf.DemoBase.DemoData {
	[Flags]
	public enum DemoVisibility {
		Hidden = 0,
		Public = 1,
		Xbap = 2
	}

	public enum CodeLanguage { CSharp, VB }
}
