/*
 * Defines the changing state of the running demo as dependency properties so the shell's XAML can
 * bind to it, plus the abstract load and leave operations that a concrete class implements. The
 * shell uses this object as its DataContext, calls LoadDemo when switching, and listens to
 * DemoLoaded and DemoUnloaded. The testing fixture listens to the same two events. Subclasses
 * react to property changes by overriding the virtual Raise...Changed methods, which the
 * registered change callbacks call.
 */
using System;
using System.Windows;
using DevExpress.Xpf.DemoBase.DemoData;
using DevExpress.Xpf.DemoBase.DemoTesting;

namespace DevExpress.Xpf.DemoBase.DemoBase {
	public enum DemoModuleView { Demo, Code, Xaml }

	/// <summary>
	/// Carried by DemoLoaded; the event is declared as a plain EventHandler, so handlers must cast
	/// the arguments to read Exception.
	/// </summary>
	public class DemoLoadedEventArgs : EventArgs {
		public DemoLoadedEventArgs(Exception exception) {
			Exception = exception;
		}
		public Exception Exception { get; private set; }
	}

	public abstract class DemoValuableInfoBase : DependencyObject {
		public static readonly DependencyProperty DemoModuleProperty = DependencyProperty.Register("DemoModule", typeof(FrameworkElement), typeof(DemoValuableInfoBase), new PropertyMetadata(null));
		/// <summary>
		/// Defaults to -1, so a request for demo 0 differs from it and is not skipped as a repeat
		/// by the shell.
		/// </summary>
		public static readonly DependencyProperty DemoIndexProperty = DependencyProperty.Register("DemoIndex", typeof(int), typeof(DemoValuableInfoBase), new PropertyMetadata(-1));
		public static readonly DependencyProperty DemoDescriptionProperty = DependencyProperty.Register("DemoDescription", typeof(DemoDescription), typeof(DemoValuableInfoBase), new PropertyMetadata(null));
		/// <summary>
		/// Each change callback forwards to a virtual method that does nothing here, so only
		/// subclasses react to toggling About, the view, or the flow direction.
		/// </summary>
		public static readonly DependencyProperty IsAboutShownProperty = DependencyProperty.Register("IsAboutShown", typeof(bool), typeof(DemoValuableInfoBase),
			new PropertyMetadata(false, (d, e) => ((DemoValuableInfoBase)d).RaiseIsAboutShownChanged(e)));
		public static readonly DependencyProperty DemoModuleViewProperty = DependencyProperty.Register("DemoModuleView", typeof(DemoModuleView), typeof(DemoValuableInfoBase),
			new PropertyMetadata(DemoModuleView.Demo, (d, e) => ((DemoValuableInfoBase)d).RaiseDemoModuleViewChanged(e)));
		public static readonly DependencyProperty DemoFlowDirectionProperty = DependencyProperty.Register("DemoFlowDirection", typeof(FlowDirection), typeof(DemoValuableInfoBase),
			new PropertyMetadata(FlowDirection.LeftToRight, (d, e) => ((DemoValuableInfoBase)d).RaiseDemoFlowDirectionChanged(e)));
		public static readonly DependencyProperty IsRTLSupportedProperty = DependencyProperty.Register("IsRTLSupported", typeof(bool), typeof(DemoValuableInfoBase), new PropertyMetadata(false));
		public static readonly DependencyProperty DemoDescriptionRowsCountProperty = DependencyProperty.Register("DemoDescriptionRowsCount", typeof(int), typeof(DemoValuableInfoBase), new PropertyMetadata(0));
		public static readonly DependencyProperty PanelTopTextProperty = DependencyProperty.Register("PanelTopText", typeof(string), typeof(DemoValuableInfoBase), new PropertyMetadata(null));
		public static readonly DependencyProperty IsAboutNotInProgressProperty = DependencyProperty.Register("IsAboutNotInProgress", typeof(bool), typeof(DemoValuableInfoBase), new PropertyMetadata(true));

		public event EventHandler DemoLoaded;
		public event EventHandler DemoUnloaded;

		/// <summary>
		/// Reads the static shared parts, so it is null until DemoBaseParts.Run has been called.
		/// </summary>
		public DemoBasePartsBase Parts { get { return DemoBasePartsBase.Parts; } }
		public FrameworkElement DemoModule {
			get { return (FrameworkElement)GetValue(DemoModuleProperty); }
			set { SetValue(DemoModuleProperty, value); }
		}
		public int DemoIndex {
			get { return (int)GetValue(DemoIndexProperty); }
			set { SetValue(DemoIndexProperty, value); }
		}
		public DemoDescription DemoDescription {
			get { return (DemoDescription)GetValue(DemoDescriptionProperty); }
			set { SetValue(DemoDescriptionProperty, value); }
		}
		public bool IsAboutShown {
			get { return (bool)GetValue(IsAboutShownProperty); }
			set { SetValue(IsAboutShownProperty, value); }
		}
		public DemoModuleView DemoModuleView {
			get { return (DemoModuleView)GetValue(DemoModuleViewProperty); }
			set { SetValue(DemoModuleViewProperty, value); }
		}
		public FlowDirection DemoFlowDirection {
			get { return (FlowDirection)GetValue(DemoFlowDirectionProperty); }
			set { SetValue(DemoFlowDirectionProperty, value); }
		}
		public bool IsRTLSupported {
			get { return (bool)GetValue(IsRTLSupportedProperty); }
			set { SetValue(IsRTLSupportedProperty, value); }
		}
		public int DemoDescriptionRowsCount {
			get { return (int)GetValue(DemoDescriptionRowsCountProperty); }
			set { SetValue(DemoDescriptionRowsCountProperty, value); }
		}
		public string PanelTopText {
			get { return (string)GetValue(PanelTopTextProperty); }
			set { SetValue(PanelTopTextProperty, value); }
		}
		public bool IsAboutNotInProgress {
			get { return (bool)GetValue(IsAboutNotInProgressProperty); }
			set { SetValue(IsAboutNotInProgressProperty, value); }
		}

		/// <summary>
		/// DemoShell calls this once the outgoing demo has slid away, passing an index that came
		/// from the navigator or from the previous or next button.
		/// </summary>
		public abstract void LoadDemo(int demoIndex);
		/// <summary>
		/// DemoShell asks this before every switch, and a false answer cancels the change.
		/// </summary>
		public abstract bool CanLeave();
		/// <summary>
		/// The shell calls this after the new demo has slid into place.
		/// </summary>
		public virtual void RaiseDemoAppear() { }
		protected virtual void RaiseIsAboutShownChanged(DependencyPropertyChangedEventArgs e) { }
		protected virtual void RaiseDemoModuleViewChanged(DependencyPropertyChangedEventArgs e) { }
		protected virtual void RaiseDemoFlowDirectionChanged(DependencyPropertyChangedEventArgs e) { }
		/// <summary>
		/// Passes on the exception to report, if there is one, so the shell and the test fixtures
		/// can react to a finished load.
		/// </summary>
		protected void RaiseDemoLoaded(Exception exception) {
			if(DemoLoaded != null)
				DemoLoaded(this, new DemoLoadedEventArgs(exception));
		}
		/// <summary>
		/// Wraps the handle of the outgoing demo in UnloadEventArgs, which listeners receive typed
		/// as plain EventArgs.
		/// </summary>
		protected void RaiseDemoUnloaded(object demoHandle) {
			if(DemoUnloaded != null)
				DemoUnloaded(this, new UnloadEventArgs(demoHandle));
		}
	}
}
