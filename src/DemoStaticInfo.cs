/*
 * Builds the demo catalogue for one product and gives index-based access to its demos. The
 * constructor registers the demo assemblies, then reads ProductId and ProductPath attributes from
 * the demo assembly, and loads the product data unless it was passed in. It finds the product by
 * id and fills in titles, icons and links. Finally, LoadDemoList turns the visible modules of the
 * product's first demo into DemoDescription objects grouped by GroupDescription. It flattens them
 * into DemoList and a parallel list of titles, so a position in DemosTitles names the same demo as
 * DemoList at that position. GetDemoHandle and CreateDemoModule work from those positions.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows;
using DevExpress.Xpf.DemoBase.DemoBase;
using DevExpress.Xpf.DemoBase.Helpers;
using DevExpress.Xpf.DemoBase.DemoData;
using System.Collections;

namespace DevExpress.Xpf.DemoBase {
    public class DemoStaticInfo : DemoStaticInfoBase {
        #region static
        public static readonly DependencyProperty ProductIdProperty;
        public static readonly DependencyProperty ProductPathProperty;
        public static readonly DependencyProperty ProductShortTitleProperty;
        public static readonly DependencyProperty DemoListProperty;
        static DemoStaticInfo() {
            Type ownerType = typeof(DemoStaticInfo);
            ProductIdProperty = DependencyProperty.Register("ProductId", typeof(string), ownerType, new PropertyMetadata(null));
            ProductPathProperty = DependencyProperty.Register("ProductPath", typeof(string), ownerType, new PropertyMetadata(null));
            ProductShortTitleProperty = DependencyProperty.Register("ProductShortTitle", typeof(string), ownerType, new PropertyMetadata(null));
            DemoListProperty = DependencyProperty.Register("DemoList", typeof(IList), ownerType, new PropertyMetadata(null));
        }
        #endregion

        public bool EnableLinkToDemocenter;

        /// <summary>
        /// Group to demos map, filled once by LoadDemoList. Each group's list holds demos in module
        /// order.
        /// </summary>
        internal Dictionary<GroupDescription, List<DemoDescription>> demos = new Dictionary<GroupDescription, List<DemoDescription>>();

        public DemoStaticInfo(Assembly demoAssembly, AllProducts allProducts, string productId) {
            DemoHelper.DemoBaseAssembly = typeof(DemoStaticInfo).Assembly;
            // The assemblies are registered first because ReadAttributes and LoadDemoList read
            // them from DemoHelper.
            DemoHelper.DemoAssembly = demoAssembly;
            ReadAttributes();

            if (allProducts == null) {
                // An explicit allProducts argument wins. Otherwise a ProductPath attribute loads
                // that single product, and without one the full set is loaded.
                allProducts = string.IsNullOrEmpty(ProductPath) ? AllProducts.LoadAllProducts() : AllProducts.LoadProduct(ProductPath);
            }
            if (ProductId == null) {
                // A ProductId attribute on the demo assembly takes precedence; the argument is
                // used only when ReadAttributes found none.
                ProductId = productId;
            }

            FindProduct(allProducts);

            ProductLogo = productInfo.Product.MediumIcon;
            ProductVideoLink = InstallationPaths.GetProductVideoLink(productInfo);
            ProductDocumentationLink = InstallationPaths.GetProductDocumentationLink(productInfo);
            // Demo center links are set only when the visibility is exactly Public.
            if (DemoHelper.Visibility == DemoVisibility.Public) {
                string link = PlatformHelper.GetDomainUrl(false);
                DemoCenterHomeLink = link;
                DemoCenterPlatformLink = link + "#" + productInfo.Platform.Title.Content.Replace(' ', '_');
                // Spaces become underscores in the fragment: a platform "A B" with product "C D"
                // gives link + "#A_B/C_D".
                DemoCenterProductLink = link + "#" + (productInfo.Platform.Title.Content + "/" + productInfo.Product.PublicTitle.Content).Replace(' ', '_');
            }
            ProductShortTitle = productInfo.Product.Title.Content;
            ProductSimpleLogo = productInfo.Product.SmallIcon;
            ProductTitle = productInfo.Product.PublicTitle.Content;
            PlatformLogo = productInfo.Platform.SmallIcon;
            PlatformTitle = InstallationPaths.GetPlatformControlsTitle(productInfo);

            // Assigned last, because LoadDemoList needs productInfo.
            DemosTitles = LoadDemoList();
            CodeLanguage = DemoHelper.IsCSLanguage ? CodeLanguage.CSharp : CodeLanguage.VB;
        }

        public string ProductId {
            get { return (string)GetValue(ProductIdProperty); }
            set { SetValue(ProductIdProperty, value); }
        }
        public string ProductPath {
            get { return (string)GetValue(ProductPathProperty); }
            set { SetValue(ProductPathProperty, value); }
        }
        public string ProductShortTitle {
            get { return (string)GetValue(ProductShortTitleProperty); }
            set { SetValue(ProductShortTitleProperty, value); }
        }
        public IList DemoList {
            get { return (IList)GetValue(DemoListProperty); } 
            private set { SetValue(DemoListProperty, value); }
        }

        public override int GetModuleDescriptionIndex(string name, int defaultIndex) {
            for(int i = 0; i < DemoList.Count; i++) {
                // A name with a dot is matched against the type's full name, and a plain name
                // against its short name. For example, "N.M" matches FullName and "M" matches
                // Name. The first match wins.
                bool isFullName = name.Contains(".");
                Type type = ((DemoDescription)DemoList[i]).ModuleType;
                if (isFullName ? type.FullName == name : type.Name == name)
                    return i;
            }
            return defaultIndex;
        }

        public int GetModuleDescriptionIndex(DemoDescription demo){
            for(int i = 0; i < DemoList.Count; i++) {
                DemoDescription description = (DemoDescription)DemoList[i];
                // Matching uses ==, so the same DemoDescription instance must be passed. The
                // method returns -1 when it is absent.
                if (description == demo) return i;
            }
            return -1;
        }

        ProductInfo productInfo;
        #region private
        void FindProduct(AllProducts allProducts) {
            foreach (ProductPlatform platform in allProducts.Platforms) {
                foreach (Product product in platform.Products) {
                    // The first product with an equal id across all platforms is taken. If none
                    // matches, productInfo is left unset.
                    if (product.Id == ProductId) {
                        productInfo = new ProductInfo(allProducts, platform, product);
                        return;
                    }
                }
            }
        }

        IList<string> LoadDemoList() {
            // Module types and group statics are resolved against these three assemblies.
            Assembly[] assemblies = new Assembly[] { DemoHelper.DemoAssembly, DemoHelper.DemoBaseAssembly, DemoHelper.DemoDataAssembly };
            // Only the first demo listed for the product supplies the modules.
            ProductDemoInfo product = new ProductDemoInfo(productInfo.AllProducts, productInfo.Platform, productInfo.Product, (ProductDemo)productInfo.Product.Demos.Items[0]);
            foreach (ProductDemoModule module in product.Demo.Modules) {
                ProductDemoModuleInfo moduleInfo = new ProductDemoModuleInfo(product.AllProducts, product.Platform, product.Product, product.Demo, module);
                // A module is kept when its visibility flags ANDed with the current
                // DemoHelper.Visibility differ from Hidden. IsNew, IsUpdated, IsNewAndHighlighted
                // and SupportsRightToLeft below follow the same rule.
                if ((moduleInfo.Module.Visibility & DemoHelper.Visibility) != DemoVisibility.Hidden) {
                    DemoDescription demo = new DemoDescription();
                    demo.Title = moduleInfo.Module.Title.Content;
                    demo.ShortDescription = moduleInfo.ShortDescription;
                    demo.Description = moduleInfo.Description;
                    demo.Image = moduleInfo.Module.Icon;
                    demo.IsNew = (moduleInfo.Module.IsNew & DemoHelper.Visibility) != DemoVisibility.Hidden;
                    demo.IsUpdated = (moduleInfo.Module.IsUpdated & DemoHelper.Visibility) != DemoVisibility.Hidden;
                    demo.IsNewAndHighlighted = (moduleInfo.Module.IsNewAndHighlighted & DemoHelper.Visibility) != DemoVisibility.Hidden;
                    demo.ModuleType = product.Demo.GetType(moduleInfo.Module.Module, assemblies);
                    demo.SupportsRightToLeft = (moduleInfo.Module.SupportsRightToLeft & DemoHelper.Visibility) != DemoVisibility.Hidden;
                    // The group is looked up as a static member named by the module's Group
                    // content, so modules naming the same member share one GroupDescription key.
                    demo.ModuleGroup = (GroupDescription)product.Demo.GetStatic(moduleInfo.Module.Group.Content, assemblies);
                    if (!demos.ContainsKey(demo.ModuleGroup)){
                        demos.Add(demo.ModuleGroup, new List<DemoDescription>());
                        // UpdateImage runs once per group, when that group is first seen.
                        demo.ModuleGroup.UpdateImage();
                    }
                    demos[demo.ModuleGroup].Add(demo);
                }
            }
            List<string> titles = new List<string>();
            List<DemoDescription> loadedDemos = new List<DemoDescription>();
            // Titles and descriptions are collected in the same pass, so they stay index-aligned
            // and each group's demos stay contiguous.
            foreach (List<DemoDescription> demoDescrList in demos.Values) {
                loadedDemos.AddRange(demoDescrList);
                foreach (DemoDescription demoDescr in demoDescrList)
                    titles.Add(demoDescr.Title);
            }
            DemoList = loadedDemos;
            return titles;
        }

        void ReadAttributes() {
            if (DemoHelper.DemoAssembly == null) return;
            object[] attributes = DemoHelper.DemoAssembly.GetCustomAttributes(false);
            // If an attribute appears more than once, the last one read wins.
            foreach (Attribute attribute in attributes) {
                if (attribute is ProductIdAttribute) ProductId = ((ProductIdAttribute)attribute).ProductId;
                else if (attribute is ProductPathAttribute) ProductPath = ((ProductPathAttribute)attribute).ProductPath;
            }
        }
        #endregion
        #region DemoStaticInfoBase
        public override object GetDemoHandle(int demoIndex) {
            // Negative indexes yield null. Other indexes go straight to DemoList, so they must lie
            // below its count.
            return demoIndex < 0 ? null : DemoList[demoIndex];
        }
        public override object CreateDemoModule(object demoHandle) {
            DemoDescription description = (DemoDescription)demoHandle;
            // The module type needs a parameterless constructor.
            DemoModule demoModule = (DemoModule)Activator.CreateInstance(description.ModuleType);
            demoModule.DemoModuleControl.Description = description.Description;
            // NaN width and height make WPF size the module automatically. Infinite maxima remove
            // any limit set in the module's own constructor, so it fills its host.
            demoModule.Width = demoModule.Height = Double.NaN;
            demoModule.MaxWidth = demoModule.MaxHeight = Double.PositiveInfinity;
            return demoModule;
        }
        #endregion
    }

    /// <summary>
    /// Read from the demo assembly by ReadAttributes to choose the product.
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly)]
    public class ProductIdAttribute : Attribute {
        public ProductIdAttribute(string productId) {
            ProductId = productId;
        }
        public string ProductId { get; set; }
    }
    public class ProductPathAttribute : Attribute {
        public ProductPathAttribute(string productPath) {
            ProductPath = productPath;
        }
        public string ProductPath { get; set; }
    }
}
