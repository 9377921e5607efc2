/*
 * Declares an empty class with no members or behavior.
 */
namespace DevExpress.Xpf.DemoBase.DemoBase {
    public class AssemblyMarker {
    }
}
