/*
 * Queues a step for every demo in the static demo list. Each time a demo module is unloaded, it
 * forces garbage collection and compares total managed memory with the reading taken at the
 * previous unload. It then logs an assertion named after that demo's title.
 */
using System;
using System.Windows.Threading;
using DevExpress.Xpf.DemoBase.DemoBase;
using DevExpress.Xpf.DemoBase.DemoData;
using DevExpress.Xpf.DemoBase.TestUtils;

namespace DevExpress.Xpf.DemoBase.DemoTesting {
	public class MemoryLeaksHardTestingFixture : BaseDemoTestingFixture {
        double totalMemorySize;

		public MemoryLeaksHardTestingFixture():base() {
			MemoryLeaksHelper.GarbageCollect();
			totalMemorySize = GC.GetTotalMemory(true) / 1024d;
			DemoBaseTesting.DemoModuleUnloadedEvent.AddHandler(OnDemoModuleUnloaded);
		}

		protected override void CreateActions() {
			base.CreateActions();
			for(int i = 0; i < DemoBasePartsBase.Parts.DemoStaticInfo.DemosTitles.Count; i++) {
				var demo = (DemoDescription)DemoBasePartsBase.Parts.DemoStaticInfo.GetDemoHandle(i);
				CreateSetCurrentDemoActions(demo, false);
			}
		}

		void OnDemoModuleUnloaded(object sender, EventArgs e) {
			var unloadEventArgs = (UnloadEventArgs)e;
            MemoryLeaksHelper.GarbageCollect();
            // Readings are in kilobytes: 50000 then 52000 gives a growth of 2000, over 1024, which
            // logs a leak. The first unload compares against the reading taken when the fixture was made.
            double nowTotalMemory = GC.GetTotalMemory(true) / 1024d;
			var demo = (DemoDescription)unloadEventArgs.DemoHandle;
			if(demo != null)
                AssertLog.IsTrue(nowTotalMemory - totalMemorySize <= 1024d, String.Format("Memory leaks in module: {0}", demo.Title));
			totalMemorySize = nowTotalMemory;
		}
	}
}
