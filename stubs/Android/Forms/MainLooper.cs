// Stand-in for the Android host: the main thread's message queue (Android's main Looper). What is to
// run on the UI thread (Device.BeginInvokeOnMainThread, timers, broadcasts, `await` continuations on
// the UI thread) is queued here; the host's thread, made the main thread by Forms.Init, runs it
// with Forms.RunPending or Forms.RunUntil.
using System;
using System.Collections.Concurrent;
using System.Threading;

namespace Xamarin.Forms.Platform.Android {

	static class MainLooper {
		static readonly ConcurrentQueue<Action> queue = new ConcurrentQueue<Action> ();
		static readonly AutoResetEvent posted = new AutoResetEvent (false);
		static Thread mainThread;

		public static bool IsMainThread => Thread.CurrentThread == mainThread;

		// Makes the calling thread the main thread; `await` on it comes back through the queue.
		public static void Prepare ()
		{
			mainThread = Thread.CurrentThread;
			SynchronizationContext.SetSynchronizationContext (new LooperSynchronizationContext ());
		}

		// Before Forms.Init there is no main thread yet: the action runs at once.
		public static void Post (Action action)
		{
			if (mainThread == null) {
				action ();
				return;
			}
			queue.Enqueue (action);
			posted.Set ();
		}

		public static void Run (Action action)
		{
			if (IsMainThread)
				action ();
			else
				Post (action);
		}

		public static int RunPending ()
		{
			if (!IsMainThread)
				throw new InvalidOperationException ("The main-thread queue runs on the thread that called Forms.Init.");
			int count = 0;
			while (queue.TryDequeue (out Action action)) {
				action ();
				count++;
			}
			return count;
		}

		public static bool RunUntil (Func<bool> condition, TimeSpan timeout)
		{
			DateTime end = DateTime.UtcNow + timeout;
			while (true) {
				RunPending ();
				if (condition ())
					return true;
				TimeSpan left = end - DateTime.UtcNow;
				if (left <= TimeSpan.Zero)
					return false;
				posted.WaitOne (left);
			}
		}

		sealed class LooperSynchronizationContext : SynchronizationContext {
			public override void Post (SendOrPostCallback d, object state) => MainLooper.Post (() => d (state));

			public override void Send (SendOrPostCallback d, object state)
			{
				if (IsMainThread) {
					d (state);
					return;
				}
				using (var done = new ManualResetEventSlim ()) {
					Exception error = null;
					MainLooper.Post (() => {
						try {
							d (state);
						} catch (Exception e) {
							error = e;
						} finally {
							done.Set ();
						}
					});
					done.Wait ();
					if (error != null)
						throw error;
				}
			}

			public override SynchronizationContext CreateCopy () => this;
		}
	}
}
