using System;
using System.Threading;
using System.Threading.Tasks;

namespace DraneRex.Core
{
	/// <summary>
	/// Аргументы фоновой работы: её аргумент и проверка отмены.
	/// </summary>
	public class TaskWorkEventArgs<TArgument> : EventArgs
	{
		private volatile bool _cancelled;

		public TaskWorkEventArgs(TArgument argument)
		{
			Argument = argument;
		}

		public TArgument Argument { get; private set; }

		/// <summary>
		/// Отмена запрошена.
		/// </summary>
		public bool IsCancelled
		{
			get { return _cancelled; }
		}

		/// <summary>
		/// Запрашивает отмену: следующий Interrogate или Sleep работы прервёт её.
		/// </summary>
		public void Cancel()
		{
			_cancelled = true;
		}

		/// <summary>
		/// Прерывает работу (OperationCanceledException), если запрошена отмена.
		/// </summary>
		public void Interrogate()
		{
			if (_cancelled)
				throw new OperationCanceledException();
		}

		/// <summary>
		/// Пауза работы с проверкой отмены.
		/// </summary>
		public void Sleep(int milliseconds)
		{
			Interrogate();
			Thread.Sleep(milliseconds);
			Interrogate();
		}
	}

	/// <summary>
	/// Аргументы фоновой работы с результатом.
	/// </summary>
	public class TaskWorkEventArgs<TArgument, TResult> : TaskWorkEventArgs<TArgument>
	{
		public TaskWorkEventArgs(TArgument argument)
			: base(argument)
		{
		}

		public TResult Result { get; set; }
	}

	/// <summary>
	/// Аргументы фоновой работы с результатом и сообщениями о ходе работы.
	/// </summary>
	public class TaskWorkEventArgs<TArgument, TResult, TProgress> : TaskWorkEventArgs<TArgument, TResult>
	{
		private readonly Action<TProgress> _onProgress;

		public TaskWorkEventArgs(TArgument argument, Action<TProgress> onProgress)
			: base(argument)
		{
			_onProgress = onProgress;
		}

		/// <summary>
		/// Сообщает о ходе работы (и проверяет отмену).
		/// </summary>
		public void ReportProgress(TProgress progress)
		{
			Interrogate();
			if (_onProgress != null)
				_onProgress(progress);
		}
	}

	/// <summary>
	/// Итог фоновой работы: результат, ошибка или отмена.
	/// </summary>
	public class RunWorkerCompletedEventArgs<TResult> : EventArgs
	{
		public RunWorkerCompletedEventArgs(TResult result, Exception error, bool cancelled)
		{
			Result = result;
			Error = error;
			Cancelled = cancelled;
		}

		public TResult Result { get; private set; }
		public Exception Error { get; private set; }
		public bool Cancelled { get; private set; }
	}

	/// <summary>
	/// Основа фоновых работ.
	/// </summary>
	public abstract class TaskWorkerBase
	{
		/// <summary>
		/// Работа без владельца: её никто не ждёт и не отменяет.
		/// </summary>
		public static readonly object NullContainer = null;
	}

	/// <summary>
	/// Фоновая работа в пуле потоков без окна ожидания.
	/// </summary>
	public class TaskWorker<TArgument> : TaskWorkerBase
	{
		/// <summary>
		/// Запускает работу; по её окончании (в том же фоновом потоке) вызывается completed, если задан.
		/// </summary>
		public static void Run(object container, TArgument argument, EventHandler<TaskWorkEventArgs<TArgument>> work,
			EventHandler<RunWorkerCompletedEventArgs<object>> completed)
		{
			if (work == null)
				throw new ArgumentNullException("work");

			Task.Run(() =>
			{
				TaskWorkEventArgs<TArgument> args = new TaskWorkEventArgs<TArgument>(argument);
				Exception error = null;
				try
				{
					work(container, args);
				}
				catch (Exception e)
				{
					error = e;
				}
				if (completed != null)
					completed(container, new RunWorkerCompletedEventArgs<object>(null, error is OperationCanceledException ? null : error,
						error is OperationCanceledException));
			});
		}
	}
}
