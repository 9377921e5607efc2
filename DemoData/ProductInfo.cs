/*
 * Context objects that record a position in the product catalog. Each class adds one level, going
 * from catalog and platform through product and demo down to module, and keeps references to all
 * the outer levels through its base. Module descriptions are exposed directly so that text views
 * can bind to them. InstallationPaths reads link and title values out of these contexts.
 */
namespace DevExpress.Xpf.DemoBase.DemoData {
	public class ProductPlatformInfo {
		public ProductPlatformInfo(AllProducts allProducts, ProductPlatform platform) {
			AllProducts = allProducts;
			Platform = platform;
		}
		public AllProducts AllProducts { get; private set; }
		public ProductPlatform Platform { get; private set; }
	}

	public class ProductInfo : ProductPlatformInfo {
		public ProductInfo(AllProducts allProducts, ProductPlatform platform, Product product) : base(allProducts, platform) {
			Product = product;
		}
		public Product Product { get; private set; }
	}

	public class ProductDemoInfo : ProductInfo {
		public ProductDemoInfo(AllProducts allProducts, ProductPlatform platform, Product product, ProductDemo demo) : base(allProducts, platform, product) {
			Demo = demo;
		}
		public ProductDemo Demo { get; private set; }
	}

	public class ProductDemoModuleInfo : ProductDemoInfo {
		public ProductDemoModuleInfo(AllProducts allProducts, ProductPlatform platform, Product product, ProductDemo demo, ProductDemoModule module) : base(allProducts, platform, product, demo) {
			Module = module;
		}
		public ProductDemoModule Module { get; private set; }
		/// <summary>
		/// These pass straight through to the module, so a DocumentPresenter can bind to
		/// Description on this object.
		/// </summary>
		public string ShortDescription { get { return Module.ShortDescription; } }
		public string Description { get { return Module.Description; } }
	}

	public static class InstallationPaths {
		public static string GetProductVideoLink(ProductInfo productInfo) {
			return productInfo.Product.VideoLink;
		}
		public static string GetProductDocumentationLink(ProductInfo productInfo) {
			return productInfo.Product.DocumentationLink;
		}
		public static string GetPlatformControlsTitle(ProductPlatformInfo platformInfo) {
			// Appends a fixed suffix to the platform title text, so a title of "Desktop" yields
			// "Desktop Controls".
			return platformInfo.Platform.Title.Content + " Controls";
		}
	}
}
