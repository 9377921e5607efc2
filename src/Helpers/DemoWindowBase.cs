/*
 * Gives demo windows their look, taken from this assembly. It loads an embedded XAML resource
 * dictionary and points the image resources it names at the background and caption-button pictures
 * in the same assembly. It then applies the dictionary's window style. If the dictionary is null,
 * nothing is applied and the default DXWindow look remains.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.IO;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Utils;

namespace DevExpress.Xpf.DemoBase.Helpers {
	public class DemoWindowBase : DXWindow {
		public DemoWindowBase() {
			ResourceDictionary resources;
			// The stream is disposed as soon as the XAML is parsed, since the loaded dictionary
			// does not need it.
			using (Stream stream = AssemblyHelper.GetEmbeddedResourceStream(typeof(DemoWindowBase).Assembly, "Helpers.Themes.DemoWindowBase.xaml", false))
				resources = (ResourceDictionary)XamlReader.Load(stream);
			if (resources == null) return; 
			((Image)resources["BackgroundImage"]).Source = ImageSourceHelper.GetImageSource(AssemblyHelper.GetResourceUri(typeof(DemoWindowBase).Assembly, "Helpers/Images/DemoWindowBase/Background.jpg"));
			((Image)resources["MinimizeButtonImage"]).Source = ImageSourceHelper.GetImageSource(AssemblyHelper.GetResourceUri(typeof(DemoWindowBase).Assembly, "Helpers/Images/DemoWindowBase/Minimize.png"));
			((Image)resources["RestoreButtonImage"]).Source = ImageSourceHelper.GetImageSource(AssemblyHelper.GetResourceUri(typeof(DemoWindowBase).Assembly, "Helpers/Images/DemoWindowBase/Restore.png"));
			((Image)resources["MaximizeButtonImage"]).Source = ImageSourceHelper.GetImageSource(AssemblyHelper.GetResourceUri(typeof(DemoWindowBase).Assembly, "Helpers/Images/DemoWindowBase/Maximize.png"));
			((Image)resources["CloseButtonImage"]).Source = ImageSourceHelper.GetImageSource(AssemblyHelper.GetResourceUri(typeof(DemoWindowBase).Assembly, "Helpers/Images/DemoWindowBase/Close.png"));
			// The style is applied only after all five image resources in the same dictionary have
			// their sources.
			Style = (Style)resources["DemoWindowBaseStyle"];
		}
	}
}
