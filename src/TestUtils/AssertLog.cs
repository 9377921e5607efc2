/*
 * Test helpers: AssertLog counts passed and failed checks in static totals and prints each failure
 * instead of throwing; MemoryLeaksHelper forces a full garbage collection.
 */
using System;

namespace DevExpress.Xpf.DemoBase.TestUtils {
	public static class AssertLog {
		public static int PassedCount { get; private set; }
		public static int FailedCount { get; private set; }

		public static void IsTrue(bool condition, string message) {
			if(condition) {
				PassedCount++;
				return;
			}
			FailedCount++;
			Console.WriteLine("Failed: " + message);
		}
	}

	public static class MemoryLeaksHelper {
		public static void GarbageCollect() {
			GC.Collect();
			GC.WaitForPendingFinalizers();
			// The second collection reclaims objects whose finalizers ran after the first one.
			GC.Collect();
		}
	}
}
