/*
 * Stand-in for the outside component library's single-sided book: it makes one presenter per page
 * and keeps them; closed it shows the page at PageIndex, open the pages after it, one over another.
 * It does not animate.
 */
using System;
using System.Collections;
using System.Windows;
using System.Windows.Controls;

namespace DevExpress.Xpf.Controls.Internal {
	/// <summary>
	/// OpenClose toggles State, raising BeforeOpen or BeforeClose before the pages are re-shown and
	/// Opened or Closed after; setting DataSource or PageIndex rebuilds or re-shows the pages, then
	/// raises AfterUpdateAllProperties.
	/// </summary>
	public enum BookSingleSideState { Closed, Opened }

	public class BookSingleSide : Decorator {
		readonly Grid pages = new Grid();
		IList dataSource;
		int pageIndex;
		DataTemplate pageTemplate;

		public BookSingleSide() {
			Child = pages;
			AnimationSpeed = 1;
		}

		public event EventHandler BeforeOpen;
		public event EventHandler BeforeClose;
		public event EventHandler Opened;
		public event EventHandler Closed;
		public event EventHandler AfterUpdateAllProperties;

		public IList DataSource {
			get { return dataSource; }
			set { dataSource = value; CreatePages(); Raise(AfterUpdateAllProperties); }
		}
		public int PageIndex {
			get { return pageIndex; }
			set { pageIndex = value; ShowPages(); Raise(AfterUpdateAllProperties); }
		}
		public DataTemplate PageTemplate {
			get { return pageTemplate; }
			set { pageTemplate = value; CreatePages(); }
		}
		public double AnimationSpeed { get; set; }
		public BookSingleSideState State { get; private set; }

		public void OpenClose() {
			bool open = State == BookSingleSideState.Closed;
			Raise(open ? BeforeOpen : BeforeClose);
			State = open ? BookSingleSideState.Opened : BookSingleSideState.Closed;
			ShowPages();
			Raise(open ? Opened : Closed);
		}

		void CreatePages() {
			pages.Children.Clear();
			if(dataSource != null)
				foreach(object page in dataSource)
					pages.Children.Add(new ContentPresenter() { Content = page, ContentTemplate = pageTemplate });
			ShowPages();
		}
		void ShowPages() {
			for(int i = 0; i < pages.Children.Count; i++) {
				bool shown = State == BookSingleSideState.Closed ? i == pageIndex : i > pageIndex;
				pages.Children[i].Visibility = shown ? Visibility.Visible : Visibility.Collapsed;
			}
		}
		void Raise(EventHandler handler) {
			if(handler != null)
				handler(this, EventArgs.Empty);
		}
	}
}
