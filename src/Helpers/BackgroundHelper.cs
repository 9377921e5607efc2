/*
 * Runs work on a thread-pool thread and then posts a follow-up back to the caller's dispatcher;
 * also flattens exception chains into text.
 */
using System;
using System.Threading;
using System.Windows.Threading;

namespace DevExpress.Xpf.DemoBase.Helpers {
	public static class BackgroundHelper {
		public static void DoInBackground(Action work, Action then) {
			DoInBackground(work, then, 0);
		}
		public static void DoInBackground(Action work, Action then, int delayMs) {
			// Captured on the calling thread, so this must be called from the UI thread for then
			// to run there.
			Dispatcher dispatcher = Dispatcher.CurrentDispatcher;
			ThreadPool.QueueUserWorkItem(state => {
				if(work != null)
					work();
				// The delay runs on the pool thread after work returns, and zero or a negative
				// value skips it.
				if(delayMs > 0)
					Thread.Sleep(delayMs);
				if(then != null)
					dispatcher.BeginInvoke(then, DispatcherPriority.Background);
			});
		}
	}

	public static class ExceptionHelper {
		public static string GetMessage(Exception exception) {
			string message = exception.Message;
			// Each inner message goes on its own line: an outer "A" wrapping "B" gives "A", a
			// newline, then "B".
			for(Exception inner = exception.InnerException; inner != null; inner = inner.InnerException)
				message += Environment.NewLine + inner.Message;
			return message;
		}
	}
}
