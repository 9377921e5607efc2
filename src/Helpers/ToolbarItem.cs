/*
 * Defines clickable toolbar items: releasing the left mouse button raises Click through the
 * overridable OnClick. The radio variant then asks its Toolbar to select it. Content is both a
 * dependency property and the XAML content property, so child markup fills it.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Markup;

namespace DevExpress.Xpf.DemoBase.Helpers {
	[ContentProperty("Content")]
	public class ToolbarItem : ToolbarItemBase {
		public static readonly DependencyProperty ContentProperty = DependencyProperty.Register("Content", typeof(object), typeof(ToolbarItem), new PropertyMetadata(null));

		public ToolbarItem() {
			// Each class sets its own DefaultStyleKey, so the theme style for its exact type
			// applies rather than the base type's style.
			DefaultStyleKey = typeof(ToolbarItem);
		}

		public event EventHandler Click;

		public object Content {
			get { return GetValue(ContentProperty); }
			set { SetValue(ContentProperty, value); }
		}

		protected override void OnMouseLeftButtonUp(MouseButtonEventArgs e) {
			base.OnMouseLeftButtonUp(e);
			OnClick();
		}
		protected virtual void OnClick() {
			if(Click != null)
				Click(this, EventArgs.Empty);
		}
	}

	public class ToolbarRadioItem : ToolbarItem {
		public ToolbarRadioItem() {
			DefaultStyleKey = typeof(ToolbarRadioItem);
		}

		public event EventHandler Selected;

		public void RaiseSelected() {
			if(Selected != null)
				Selected(this, EventArgs.Empty);
		}
		/// <summary>
		/// base.OnClick runs first, so Click handlers run before Toolbar.SelectRadioItem; Selected
		/// is raised only through the public RaiseSelected.
		/// </summary>
		protected override void OnClick() {
			base.OnClick();
			Toolbar.SelectRadioItem(this, true);
		}
	}
}
