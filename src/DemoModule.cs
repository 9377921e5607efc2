/*
 * Base class for demo pages, plus the control that frames their content. A DemoModule is a
 * UserControl whose Content is normally a DemoModuleControl, and it relays appear and disappear
 * notifications to subscribers as plain events. DemoModuleControl holds the demo element as a
 * logical child and exposes description and options text. It switches between the live demo and
 * source text, which it reads from demo assembly resources named after its parent module's type.
 */
using System;
using System.Collections;
using System.IO;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Markup;
using DevExpress.Xpf.Controls.Internal;
using DevExpress.Xpf.DemoBase.DemoData;
using DevExpress.Xpf.Utils;

namespace DevExpress.Xpf.DemoBase {
	public class DemoModule : UserControl {
		public event EventHandler ModuleAppear;
		public event EventHandler BeforeModuleDisappear;
		public event EventHandler AfterModuleDisappear;

		/// <summary>
		/// Null when Content is anything other than a DemoModuleControl.
		/// </summary>
		public DemoModuleControl DemoModuleControl { get { return Content as DemoModuleControl; } }

		/// <summary>
		/// Modules override this to block leaving, and DemoShell stops a switch when the answer is
		/// false.
		/// </summary>
		public virtual bool CanLeave() {
			return true;
		}
		public void RaiseModuleAppear() {
			Raise(ModuleAppear);
		}
		public void RaiseBeforeModuleDisappear() {
			Raise(BeforeModuleDisappear);
		}
		public void RaiseAfterModuleDisappear() {
			Raise(AfterModuleDisappear);
		}
		public void Clear() {
			Content = null;
		}
		public int GetDescriptionRowsCount() {
			string description = DemoModuleControl == null ? null : DemoModuleControl.Description;
			// Counts lines split on '\n': "a\nb" gives 2, a trailing newline adds one empty row,
			// and a missing or empty description gives 0.
			return string.IsNullOrEmpty(description) ? 0 : description.Split('\n').Length;
		}
		void Raise(EventHandler handler) {
			if(handler != null)
				handler(this, EventArgs.Empty);
		}
	}

	[ContentProperty("Content")]
	public class DemoModuleControl : Control {
		public static readonly DependencyProperty ContentProperty = DependencyProperty.Register("Content", typeof(FrameworkElement), typeof(DemoModuleControl),
			new PropertyMetadata(null, (d, e) => ((DemoModuleControl)d).OnContentChanged(e)));
		public static readonly DependencyProperty DescriptionProperty = DependencyProperty.Register("Description", typeof(string), typeof(DemoModuleControl), new PropertyMetadata(null));
		public static readonly DependencyProperty OptionsTopTextProperty = DependencyProperty.Register("OptionsTopText", typeof(string), typeof(DemoModuleControl), new PropertyMetadata(null));
		public static readonly DependencyProperty SourceTextProperty = DependencyProperty.Register("SourceText", typeof(string), typeof(DemoModuleControl), new PropertyMetadata(null));

		public DemoModuleControl() {
			// Makes the control take the style and template keyed by this type.
			DefaultStyleKey = typeof(DemoModuleControl);
		}

		public FrameworkElement Content {
			get { return (FrameworkElement)GetValue(ContentProperty); }
			set { SetValue(ContentProperty, value); }
		}
		public string Description {
			get { return (string)GetValue(DescriptionProperty); }
			set { SetValue(DescriptionProperty, value); }
		}
		public string OptionsTopText {
			get { return (string)GetValue(OptionsTopTextProperty); }
			set { SetValue(OptionsTopTextProperty, value); }
		}
		public string SourceText {
			get { return (string)GetValue(SourceTextProperty); }
			private set { SetValue(SourceTextProperty, value); }
		}
		public DescriptionBook DescriptionBook { get; private set; }
		public bool IsDescriptionBookOpened {
			// Both this check and the one below are false when the template has no DescriptionBook
			// part.
			get { return DescriptionBook != null && DescriptionBook.GetBookState() == BookSingleSideState.Opened; }
		}
		public bool IsDescriptionBookClosed {
			get { return DescriptionBook != null && DescriptionBook.GetBookState() == BookSingleSideState.Closed; }
		}

		protected override IEnumerator LogicalChildren {
			// Reports Content as the only logical child, matching the AddLogicalChild call in
			// OnContentChanged.
			get { return (Content == null ? new object[0] : new object[] { Content }).GetEnumerator(); }
		}
		void OnContentChanged(DependencyPropertyChangedEventArgs e) {
			// Keeps the logical tree in step so that inherited properties and resource lookup
			// reach the new content and no longer reach the old one.
			RemoveLogicalChild(e.OldValue);
			AddLogicalChild(e.NewValue);
		}
		public override void OnApplyTemplate() {
			base.OnApplyTemplate();
			DescriptionBook = GetTemplateChild("DescriptionBook") as DescriptionBook;
		}
		public void ShowHideDescription() {
			if(DescriptionBook != null)
				DescriptionBook.OpenClose();
		}
		public void ShowDemo() {
			// A null SourceText means the live demo is shown.
			SourceText = null;
		}
		public void ShowCode() {
			string extension = DemoHelper.IsCSLanguage ? ".cs" : ".vb";
			// Tries the code-behind of a XAML module first: for a C# parent type Options it reads
			// "Options.xaml.cs", and for Counter, which has no such resource, it falls back to
			// "Counter.cs".
			SourceText = ReadSource(".xaml" + extension) ?? ReadSource(extension);
		}
		public void ShowXaml() {
			SourceText = ReadSource(".xaml");
		}
		string ReadSource(string extension) {
			// Source is found by the parent module's type name, so a control not yet hosted in a
			// module, or a missing demo assembly, gives null.
			if(Parent == null || DemoHelper.DemoAssembly == null) return null;
			using(Stream stream = AssemblyHelper.GetEmbeddedResourceStream(DemoHelper.DemoAssembly, Parent.GetType().Name + extension, false)) {
				// A missing resource yields null rather than an error.
				if(stream == null) return null;
				using(StreamReader reader = new StreamReader(stream))
					return reader.ReadToEnd();
			}
		}
		protected override AutomationPeer OnCreateAutomationPeer() {
			return new DemoModuleControlAutomationPeer(this);
		}
	}
}
