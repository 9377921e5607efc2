/*
 * Navigates a grouped collection view through two lists. Selecting an item finds the group that
 * holds it, moves the group list's selected-item control to that group's menu entry, and writes
 * the item as the items list's selected value. On first load, animation is switched off so the
 * first placement is instant. Then the current value is selected, or the first item of the first
 * group if there is none.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Interop;

namespace DevExpress.Xpf.DemoBase.Helpers {
    public class CollectionViewGroupsNavigator : CollectionViewNavigator {
		public CollectionViewGroupsNavigator() {
			DefaultStyleKey = typeof(CollectionViewGroupsNavigator);
			// A browser-hosted control hooks GroupList.Loaded in OnApplyTemplate instead, after
			// the template has been applied.
			if (!BrowserInteropHelper.IsBrowserHosted)
				Loaded += OnLoaded;
		}

		public override void OnApplyTemplate() {
			base.OnApplyTemplate();
			if (BrowserInteropHelper.IsBrowserHosted)
				GroupList.Loaded += OnLoaded;
		}

		protected override void Select(object item) {
			if (ItemsSource.Groups == null) return;
			object group = RetrieveGroup(item);
			if (group == null) return;
			object menuItem = GetMenuItem(group);
			if (menuItem == null) return;
			SelectedValueDamper = item;
			// If the entry is already the target, the stored value does not change, so only
			// UseAnimation is set back to true.
			if (ListBoxAnimationHelper.GetSelectedItemControl(GroupList) == menuItem)
				ListBoxAnimationHelper.SetUseAnimation(GroupList, true);
			else
				ListBoxAnimationHelper.SetSelectedItemControl(GroupList, menuItem);
			NavigatorBindingHelper.SetSelectedValue(ItemsList, item);
		}

		private object RetrieveGroup(object item) {
			foreach (CollectionViewGroup group in ItemsSource.Groups)
				if (group.Items.Contains(item))
					return group;
			return null;
		}
		private void SelectFirst() {
			if (ItemsSource == null || ItemsSource.IsEmpty) return;
			SelectedValue = ((CollectionViewGroup)ItemsSource.Groups[0]).Items[0];
			Select(((CollectionViewGroup)ItemsSource.Groups[0]).Items[0]);
		}
		
		private void OnLoaded(object sender, RoutedEventArgs e) {
			if (GroupList == null) return;
			ListBoxAnimationHelper.SetUseAnimation(GroupList, false);
			if (SelectedValue == null)
				SelectFirst();
			else
				Select(SelectedValue);
			Loaded -= OnLoaded;
		}
	}
}
