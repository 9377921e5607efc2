/*
 * Describes one demo for the shell's navigator, together with the group it is listed under.
 */
using System;
using System.Windows;
using System.Windows.Media;

namespace DevExpress.Xpf.DemoBase.DemoData {
	public class DemoDescription : DependencyObject {
		public string Title { get; set; }
		public string ShortDescription { get; set; }
		public string Description { get; set; }
		public string Image { get; set; }
		public bool IsNew { get; set; }
		public bool IsUpdated { get; set; }
		public bool IsNewAndHighlighted { get; set; }
		public bool SupportsRightToLeft { get; set; }
		public Type ModuleType { get; set; }
		/// <summary>
		/// The shell groups demos by this value, and grouping compares values with Equals, which
		/// GroupDescription does not override, so demos of one group must share one instance.
		/// </summary>
		public GroupDescription ModuleGroup { get; set; }
	}

	public class GroupDescription {
		public GroupDescription(string title, string imagePath) {
			Title = title;
			ImagePath = imagePath;
		}
		public string Title { get; private set; }
		public string ImagePath { get; private set; }
		/// <summary>
		/// Stays null until UpdateImage is called, which loads ImagePath from the demo assembly.
		/// </summary>
		public ImageSource Image { get; private set; }
		public void UpdateImage() {
			Image = DataHelper.GetImage(ImagePath, false);
		}
		/// <summary>
		/// Supplies the title as text wherever a group is shown without a template.
		/// </summary>
		public override string ToString() {
			return Title;
		}
	}
}
