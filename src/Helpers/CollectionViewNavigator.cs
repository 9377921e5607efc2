/*
 * Navigation control over a grouped collection view, built from two template lists, one for groups
 * and one for items. Setting SelectedValue calls the virtual Select, which does nothing here.
 * SelectedValueDamper forwards only non-null values into SelectedValue, so a template binding can
 * push selections without ever clearing one.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace DevExpress.Xpf.DemoBase.Helpers {
	public class CollectionViewNavigator : Control {
		public static readonly DependencyProperty ItemsSourceProperty = DependencyProperty.Register("ItemsSource", typeof(ICollectionView), typeof(CollectionViewNavigator), new PropertyMetadata(null));
		public static readonly DependencyProperty SelectedValueProperty = DependencyProperty.Register("SelectedValue", typeof(object), typeof(CollectionViewNavigator),
			new PropertyMetadata(null, (d, e) => ((CollectionViewNavigator)d).Select(e.NewValue)));
		public static readonly DependencyProperty SelectedValueDamperProperty = DependencyProperty.Register("SelectedValueDamper", typeof(object), typeof(CollectionViewNavigator),
			new PropertyMetadata(null, (d, e) => ((CollectionViewNavigator)d).OnSelectedValueDamperChanged(e.NewValue)));

		public ICollectionView ItemsSource {
			get { return (ICollectionView)GetValue(ItemsSourceProperty); }
			set { SetValue(ItemsSourceProperty, value); }
		}
		public object SelectedValue {
			get { return GetValue(SelectedValueProperty); }
			set { SetValue(SelectedValueProperty, value); }
		}
		public object SelectedValueDamper {
			get { return GetValue(SelectedValueDamperProperty); }
			set { SetValue(SelectedValueDamperProperty, value); }
		}
		protected ListBox GroupList { get; private set; }
		protected ListBox ItemsList { get; private set; }

		public override void OnApplyTemplate() {
			base.OnApplyTemplate();
			GroupList = GetTemplateChild("GroupList") as ListBox;
			// Both lists stay null when the template lacks the named parts.
			ItemsList = GetTemplateChild("ItemsList") as ListBox;
		}
		protected virtual void Select(object item) { }
		protected object GetMenuItem(object group) {
			// Returns the container shown for a group, or null before the template is applied or
			// when the group has no generated container.
			return GroupList == null ? null : GroupList.ItemContainerGenerator.ContainerFromItem(group);
		}
		void OnSelectedValueDamperChanged(object value) {
			if(value != null)
				SelectedValue = value;
		}
	}
}
