/*
 * Stand-in for the outside component library's single-sided book: closed it shows the page at
 * PageIndex, open it shows the pages after it, one over another. It does not animate.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace DevExpress.Xpf.Controls.Internal {
	public enum BookSingleSideState { Closed, Opened }

	public class BookSingleSide : ItemsControl {
		IList dataSource;
		int pageIndex;

		public BookSingleSide() {
			ItemsPanel = new ItemsPanelTemplate(new FrameworkElementFactory(typeof(Grid)));
			AnimationSpeed = 1;
		}

		public event EventHandler BeforeOpen;
		public event EventHandler BeforeClose;
		public event EventHandler Opened;
		public event EventHandler Closed;
		public event EventHandler AfterUpdateAllProperties;

		public IList DataSource {
			get { return dataSource; }
			set { dataSource = value; UpdatePages(); }
		}
		public int PageIndex {
			get { return pageIndex; }
			set { pageIndex = value; UpdatePages(); }
		}
		public DataTemplate PageTemplate {
			get { return ItemTemplate; }
			set { ItemTemplate = value; }
		}
		public double AnimationSpeed { get; set; }
		public BookSingleSideState State { get; private set; }

		public void OpenClose() {
			bool open = State == BookSingleSideState.Closed;
			Raise(open ? BeforeOpen : BeforeClose);
			State = open ? BookSingleSideState.Opened : BookSingleSideState.Closed;
			UpdatePages();
			Raise(open ? Opened : Closed);
		}

		void UpdatePages() {
			List<object> pages = new List<object>();
			if(dataSource != null) {
				if(State == BookSingleSideState.Closed) {
					if(pageIndex >= 0 && pageIndex < dataSource.Count)
						pages.Add(dataSource[pageIndex]);
				} else {
					for(int i = pageIndex + 1; i < dataSource.Count; i++)
						pages.Add(dataSource[i]);
				}
			}
			ItemsSource = pages;
			Raise(AfterUpdateAllProperties);
		}
		void Raise(EventHandler handler) {
			if(handler != null)
				handler(this, EventArgs.Empty);
		}
	}
}
