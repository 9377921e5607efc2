/*
 * xUnit tests of the demo catalog. They cover loading the default catalog, loading an XML file of
 * the same shape from disk, and resolving types and static members by name across a list of
 * assemblies.
 */
using System.IO;
using System.Reflection;
using DevExpress.Xpf.DemoBase.DemoData;
using Xunit;

namespace DevExpress.Xpf.DemoBase.Tests {
	public class CatalogTests {
		/// <summary>
		/// Greeting is a public static field and Answer a static property, so the lookup test can
		/// show that GetStatic reads both kinds of member.
		/// </summary>
		public static string Greeting = "hello";
		public static int Answer { get { return 42; } }

		[Fact]
		public void LoadAllProductsReadsTheShippedCatalog() {
			// Assert.Single checks that there is exactly one entry and returns it, so each step
			// below also checks the count.
			ProductPlatform platform = Assert.Single(AllProducts.LoadAllProducts().Platforms);
			Assert.Equal("WPF", platform.Title.Content);
			Product product = Assert.Single(platform.Products);
			Assert.Equal("DemoBaseExample", product.Id);
			Assert.Equal("Demo Base Example", product.PublicTitle.Content);
			var modules = Assert.Single(product.Demos.Items).Modules;
			Assert.Equal(new[] { "DemoBaseExample.Modules.Welcome", "DemoBaseExample.Modules.Counter", "DemoBaseExample.Modules.Options" }, modules.ConvertAll(m => m.Module));
			Assert.Equal("DemoBaseExample.DemoGroups.Features", modules[2].Group.Content);
			// Flags combine with bitwise or, and IsNew, IsUpdated and SupportsRightToLeft are
			// compared against DemoVisibility values, just as Visibility is.
			Assert.Equal(DemoVisibility.Public | DemoVisibility.Xbap, modules[0].Visibility);
			Assert.Equal(DemoVisibility.Public | DemoVisibility.Xbap, modules[0].IsNew);
			Assert.Equal(DemoVisibility.Public, modules[1].Visibility);
			Assert.Equal(DemoVisibility.Public, modules[1].IsUpdated);
			Assert.Equal(DemoVisibility.Hidden, modules[1].IsNew);
			Assert.Equal(DemoVisibility.Public | DemoVisibility.Xbap, modules[2].SupportsRightToLeft);
		}

		[Fact]
		public void LoadProductReadsAFileOfTheSameForm() {
			// A temporary file keeps this test apart from the default catalog, and the finally
			// block deletes the file even when an assertion fails.
			string path = Path.GetTempFileName();
			// The XML holds one platform, product, demo and module, so each index 0 below picks
			// the only entry.
			File.WriteAllText(path, "<AllProducts><Platform><Title>Web</Title><Product Id=\"P\"><Title>Short</Title><Demos><Demo>" +
				"<Module><Title>M</Title><Module>N.M</Module><Visibility>Xbap</Visibility><Description>D</Description></Module>" +
				"</Demo></Demos></Product></Platform></AllProducts>");
			try {
				Product product = AllProducts.LoadProduct(path).Platforms[0].Products[0];
				Assert.Equal("P", product.Id);
				ProductDemoModule module = product.Demos.Items[0].Modules[0];
				Assert.Equal("N.M", module.Module);
				Assert.Equal(DemoVisibility.Xbap, module.Visibility);
				Assert.Equal("D", module.Description);
			} finally {
				File.Delete(path);
			}
		}

		[Fact]
		public void GetTypeAndGetStaticSearchTheAssembliesGiven() {
			var demo = new ProductDemo();
			Assembly[] assemblies = { typeof(AllProducts).Assembly, typeof(CatalogTests).Assembly };
			// GetType finds CatalogTests in the second assembly given, and returns null rather
			// than throwing for an unknown name.
			Assert.Equal(typeof(CatalogTests), demo.GetType(typeof(CatalogTests).FullName, assemblies));
			Assert.Null(demo.GetType("No.Such.Type", assemblies));
			// A static member's name is the full type name, a dot and the member name; a missing
			// member or a missing type gives null.
			Assert.Equal("hello", demo.GetStatic(typeof(CatalogTests).FullName + ".Greeting", assemblies));
			Assert.Equal(42, demo.GetStatic(typeof(CatalogTests).FullName + ".Answer", assemblies));
			Assert.Null(demo.GetStatic(typeof(CatalogTests).FullName + ".Missing", assemblies));
			Assert.Null(demo.GetStatic("No.Such.Type.Member", assemblies));
		}
	}
}
