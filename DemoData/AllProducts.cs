/*
 * Reads the product catalog XML into a tree of plain objects: platforms hold products, products
 * hold demo lists, and demos hold modules. Both loaders open a stream, pass it to one
 * XmlSerializer-based Load, and dispose the stream once deserializing ends. The XML attributes map
 * repeated elements directly onto lists with no wrapper element. TextContent turns an element's
 * inner text into a Content property. ProductDemo adds reflection helpers that resolve a type, or
 * a public static member, from a full dotted name across a set of assemblies.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Xml.Serialization;

namespace DevExpress.Xpf.DemoBase.DemoData {
	[XmlRoot("AllProducts")]
	public class AllProducts {
		/// <summary>
		/// Each &lt;Platform&gt; child of the root becomes one list entry; no enclosing list
		/// element is expected.
		/// </summary>
		[XmlElement("Platform")]
		public List<ProductPlatform> Platforms { get; set; }

		public static AllProducts LoadAllProducts() {
			// The resource name is looked up in the manifest of the assembly that defines
			// AllProducts, not in the demo assembly.
			using(Stream stream = typeof(AllProducts).Assembly.GetManifestResourceStream("Products.xml"))
				return Load(stream);
		}
		public static AllProducts LoadProduct(string path) {
			using(Stream stream = File.OpenRead(path))
				return Load(stream);
		}
		static AllProducts Load(Stream stream) {
			return (AllProducts)new XmlSerializer(typeof(AllProducts)).Deserialize(stream);
		}
	}

	public class TextContent {
		/// <summary>
		/// With XmlText, an element like &lt;Title&gt;Grid&lt;/Title&gt; yields a TextContent whose
		/// Content is "Grid".
		/// </summary>
		[XmlText]
		public string Content { get; set; }
	}

	public class ProductPlatform {
		public TextContent Title { get; set; }
		public string SmallIcon { get; set; }
		[XmlElement("Product")]
		public List<Product> Products { get; set; }
	}

	public class Product {
		/// <summary>
		/// Read from an Id attribute on the &lt;Product&gt; element rather than from a child
		/// element.
		/// </summary>
		[XmlAttribute]
		public string Id { get; set; }
		public TextContent Title { get; set; }
		public TextContent PublicTitle { get; set; }
		public string SmallIcon { get; set; }
		public string MediumIcon { get; set; }
		public string VideoLink { get; set; }
		public string DocumentationLink { get; set; }
		public ProductDemos Demos { get; set; }
	}

	public class ProductDemos {
		[XmlElement("Demo")]
		public List<ProductDemo> Items { get; set; }
	}

	public class ProductDemo {
		[XmlElement("Module")]
		public List<ProductDemoModule> Modules { get; set; }

		/// <summary>
		/// Searches the assemblies in array order, skips null entries, and returns the first match,
		/// or null when no assembly defines the name.
		/// </summary>
		public Type GetType(string name, Assembly[] assemblies) {
			foreach(Assembly assembly in assemblies) {
				Type type = assembly == null ? null : assembly.GetType(name);
				if(type != null) return type;
			}
			return null;
		}
		public object GetStatic(string name, Assembly[] assemblies) {
			// Splits at the last dot: "Ns.Helper.Value" gives type name "Ns.Helper" and member
			// "Value", while a name with no dot yields null.
			int dot = name.LastIndexOf('.');
			Type type = dot < 0 ? null : GetType(name.Substring(0, dot), assemblies);
			if(type == null) return null;
			string memberName = name.Substring(dot + 1);
			// Only public static members are found, and a field of that name wins over a property
			// of the same name.
			FieldInfo field = type.GetField(memberName, BindingFlags.Public | BindingFlags.Static);
			if(field != null) return field.GetValue(null);
			PropertyInfo property = type.GetProperty(memberName, BindingFlags.Public | BindingFlags.Static);
			return property == null ? null : property.GetValue(null, null);
		}
	}

	public class ProductDemoModule {
		public TextContent Title { get; set; }
		public string Module { get; set; }
		public TextContent Group { get; set; }
		public string Icon { get; set; }
		/// <summary>
		/// XmlSerializer reads these flags values as space-separated member names, so "Public Xbap"
		/// gives 3.
		/// </summary>
		public DemoVisibility Visibility { get; set; }
		public DemoVisibility IsNew { get; set; }
		public DemoVisibility IsUpdated { get; set; }
		public DemoVisibility IsNewAndHighlighted { get; set; }
		public DemoVisibility SupportsRightToLeft { get; set; }
		public string ShortDescription { get; set; }
		public string Description { get; set; }
	}
}
