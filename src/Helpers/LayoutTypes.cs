/*
 * Declares small shared layout contracts: a maximized flag, navigation directions and toolbar item
 * alignments.
 */
namespace DevExpress.Xpf.DemoBase.Helpers {
	public interface IMaximized {
		bool Maximized { get; set; }
	}

	public enum Direction { Left, Right, Back }

	public enum ToolbarItemAlignment { Center, Left, Right }
}
