/*
 * Shared group instances for the example demos; every demo in a group must reference the same
 * instance for grouping to match.
 */
using DevExpress.Xpf.DemoBase.DemoData;

namespace DemoBaseExample {
	public static class DemoGroups {
		public static readonly GroupDescription Basics = new GroupDescription("Basics", "/Images/Groups/Basics.png");
		public static readonly GroupDescription Features = new GroupDescription("Features", "/Images/Groups/Features.png");
	}
}
