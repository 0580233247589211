/*
 * Runs a delegate on a thread-pool task while a ModalWorkerPage is pushed over the main page, then
 * pops that page and calls the completion delegate on the main thread. Every public overload
 * funnels into Start and differs only in how the event args are built: plain args, args carrying a
 * ModalWorkerProgress reporter, or, for Work, a generic progress type with the result recast to
 * object[]. The page's cancel button calls Cancel on the same args object the work receives.
 * Cancellation is reported only when the work then ends with OperationCanceledException.
 */
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using DraneRex.Core;

namespace DraneRex.Dialogs
{
	public delegate void TaskWorkEventHandler<TArg, TRes, TProg>(object sender, TaskWorkEventArgs<TArg, TRes, TProg> e);

	public delegate void RunWorkerCompletedEventHandler(object sender, RunWorkerCompletedEventArgs<object[]> e);

	/// <summary>
	/// Фоновая работа под модальным окном хода работы. Работа идёт не в главном потоке; по её
	/// окончании окно закрывается и в главном потоке вызывается обработчик завершения с
	/// результатом, ошибкой (Error) или признаком отмены (Cancelled).
	/// </summary>
	public static class ModalWorker
	{
		public static void Run(string caption, object arg, EventHandler<TaskWorkEventArgs<object, object[]>> work,
			EventHandler<RunWorkerCompletedEventArgs<object[]>> completed)
		{
			// The non-generic form is always cancellable.
			Run<object, object[]>(caption, true, arg, work, completed);
		}

		public static void Run<TArg, TRes>(string caption, TArg arg, EventHandler<TaskWorkEventArgs<TArg, TRes>> work,
			EventHandler<RunWorkerCompletedEventArgs<TRes>> completed)
		{
			Run(caption, true, arg, work, completed);
		}

		/// <param name="isCancelable">В окне есть кнопка отмены работы.</param>
		public static void Run<TArg, TRes>(string caption, bool isCancelable, TArg arg, EventHandler<TaskWorkEventArgs<TArg, TRes>> work,
			EventHandler<RunWorkerCompletedEventArgs<TRes>> completed)
		{
			Start<TArg, TRes, TaskWorkEventArgs<TArg, TRes>>(caption, isCancelable,
				progress => new TaskWorkEventArgs<TArg, TRes>(arg),
				e => work(null, e), e => completed?.Invoke(null, e));
		}

		public static void RunProgress(string caption, object arg, EventHandler<TaskWorkEventArgs<object, object[], ModalWorkerProgress>> work,
			EventHandler<RunWorkerCompletedEventArgs<object[]>> completed)
		{
			RunProgress<object, object[]>(caption, arg, work, completed);
		}

		public static void RunProgress<TArg, TRes>(string caption, TArg arg, EventHandler<TaskWorkEventArgs<TArg, TRes, ModalWorkerProgress>> work,
			EventHandler<RunWorkerCompletedEventArgs<TRes>> completed)
		{
			// Runs with progress are always cancellable.
			Start<TArg, TRes, TaskWorkEventArgs<TArg, TRes, ModalWorkerProgress>>(caption, true,
				progress => new TaskWorkEventArgs<TArg, TRes, ModalWorkerProgress>(arg, progress),
				e => work(null, e), e => completed?.Invoke(null, e));
		}

		public static void Work<TArg, TRes, TProg>(TArg arg, TaskWorkEventHandler<TArg, TRes, TProg> work, RunWorkerCompletedEventHandler completed,
			string caption, bool isCancelable = true)
		{
			// For Work, a result that is not object[] becomes null, as does the result of any
			// failed or cancelled run.
			Start<TArg, TRes, TaskWorkEventArgs<TArg, TRes, TProg>>(caption, isCancelable,
				progress => new TaskWorkEventArgs<TArg, TRes, TProg>(arg, p => progress(p)),
				e => work(null, e),
				e => completed?.Invoke(null, new RunWorkerCompletedEventArgs<object[]>(e.Error == null && !e.Cancelled ? e.Result as object[] : null, e.Error, e.Cancelled)));
		}

		static void Start<TArg, TRes, TEvent>(string caption, bool isCancelable, Func<Action<object>, TEvent> createArgs,
			Action<TEvent> work, Action<RunWorkerCompletedEventArgs<TRes>> completed)
			where TEvent : TaskWorkEventArgs<TArg, TRes>
		{
			// When called from a background thread, Start re-posts itself to the main thread,
			// because the page must be created and pushed there.
			if (Device.IsInvokeRequired)
			{
				Device.BeginInvokeOnMainThread(() => Start<TArg, TRes, TEvent>(caption, isCancelable, createArgs, work, completed));
				return;
			}

			// args is assigned after the page is built but before it is shown, so the cancel
			// lambda's captured variable is set by the time the button can be pressed.
			TEvent args = null;
			var page = new ModalWorkerPage(caption, isCancelable ? () => args.Cancel() : (Action)null);
			args = createArgs(page.ReportProgress);
			INavigation navigation = Application.Current?.MainPage?.Navigation;
			navigation?.PushModalAsync(page);

			Task.Run(() => work(args)).ContinueWith(t => Device.BeginInvokeOnMainThread(async () =>
			{
				// Одно окно открыто - одно закрывается, даже если работа сама закрыла окно под ним.
				if (navigation != null && navigation.ModalStack.Count > 0)
					await navigation.PopModalAsync();
				Exception error = t.Exception?.InnerException;
				// An OperationCanceledException thrown without a cancel request stays an error.
				// With a cancel request, Error is null and Cancelled is true.
				bool cancelled = error is OperationCanceledException && args.IsCancelled;
				// Result is default whenever the work threw.
				completed(new RunWorkerCompletedEventArgs<TRes>(error == null ? args.Result : default, cancelled ? null : error, cancelled));
			}));
		}
	}
}
