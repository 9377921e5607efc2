/*
 * Default test run that goes through every demo by index, loading each one and asserting that a
 * module appears. The isDemoLoaded flag follows the DemoLoaded and DemoUnloaded events, so an
 * action can wait until a demo is showing.
 */
using DevExpress.Xpf.DemoBase.DemoBase;
using DevExpress.Xpf.DemoBase.DemoData;
using DevExpress.Xpf.DemoBase.TestUtils;

namespace DevExpress.Xpf.DemoBase.DemoTesting {
	public class BaseDemoTestingFixture : BaseTestingFixture {
		bool isDemoLoaded;

		public BaseDemoTestingFixture() {
			DemoBasePartsBase.Parts.DemoValuableInfo.DemoLoaded += (sender, e) => isDemoLoaded = true;
			DemoBasePartsBase.Parts.DemoValuableInfo.DemoUnloaded += (sender, e) => isDemoLoaded = false;
		}

		protected override void CreateActions() {
			// Demos are visited by index, from 0 to DemosTitles.Count - 1.
			for(int i = 0; i < DemoBasePartsBase.Parts.DemoStaticInfo.DemosTitles.Count; i++)
				CreateSetCurrentDemoActions((DemoDescription)DemoBasePartsBase.Parts.DemoStaticInfo.GetDemoHandle(i), true);
		}
		protected void CreateSetCurrentDemoActions(DemoDescription demo, bool checkImageAndDescription) {
			DemoValuableInfoBase valuableInfo = DemoBasePartsBase.Parts.DemoValuableInfo;
			// This action waits until a demo is loaded, as recorded by the flag that the
			// constructor's handlers keep.
			AddAction(new StartConditionAction(UpdateLayoutAndDoEvents, () => isDemoLoaded));
			AddAction(new EventAction(new EventInstance("DemoLoaded", valuableInfo), () => {
				AssertLog.IsTrue(valuableInfo.DemoModule is DemoModule, "Demo is not loaded: " + demo.Title);
				// Image and description are checked only when the caller asks for it and
				// DemoDescriptionTesting allows it for this demo.
				if(checkImageAndDescription && DemoDescriptionTesting.ShouldTestImageAndDescriptionText(demo)) {
					AssertLog.IsTrue(!string.IsNullOrEmpty(demo.Image), "Demo has no image: " + demo.Title);
					AssertLog.IsTrue(!string.IsNullOrEmpty(demo.Description), "Demo has no description: " + demo.Title);
				}
			}, null, () => valuableInfo.LoadDemo(((DemoStaticInfo)DemoBasePartsBase.Parts.DemoStaticInfo).GetModuleDescriptionIndex(demo))));
		}
	}
}
