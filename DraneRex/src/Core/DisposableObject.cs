using System;

namespace DraneRex.Core
{
	/// <summary>
	/// Работа с освобождаемыми объектами.
	/// </summary>
	public static class DisposableObject
	{
		/// <summary>
		/// Освобождает объект, если он есть, и обнуляет ссылку; ошибки освобождения не выходят наружу.
		/// </summary>
		public static void SafeDispose<T>(ref T value) where T : class, IDisposable
		{
			T disposable = value;
			value = null;
			if (disposable == null)
				return;
			try
			{
				disposable.Dispose();
			}
			catch (Exception)
			{
			}
		}
	}
}
