/*
 * Builds the progress page in code: the caption, a spinning indicator, an operation label, and a
 * bar with a count that appear only when a maximum is known. A cancel button is added only when a
 * cancel action is given.
 */
using System;
using Xamarin.Forms;

namespace DraneRex.Dialogs
{
	/// <summary>
	/// Модальное окно ModalWorker на время фоновой работы: заголовок, ход работы и кнопка отмены.
	/// </summary>
	public class ModalWorkerPage : ContentPage
	{
		readonly Label _operation = new Label { HorizontalTextAlignment = TextAlignment.Center };
		readonly ProgressBar _progressBar = new ProgressBar { IsVisible = false };
		readonly Label _progress = new Label { HorizontalTextAlignment = TextAlignment.Center, IsVisible = false };

		public ModalWorkerPage(string caption, Action cancel)
		{
			Title = caption;
			var layout = new StackLayout { VerticalOptions = LayoutOptions.Center, Padding = 20 };
			layout.Children.Add(new Label { Text = caption, FontAttributes = FontAttributes.Bold, HorizontalTextAlignment = TextAlignment.Center });
			layout.Children.Add(new ActivityIndicator { IsRunning = true });
			layout.Children.Add(_operation);
			layout.Children.Add(_progressBar);
			layout.Children.Add(_progress);
			if (cancel != null)
			{
				var btCancel = new Button { Text = "Отмена" };
				btCancel.Clicked += (s, e) =>
				{
					// The button disables itself so cancel is requested only once; the page stays
					// up until the work finishes.
					btCancel.IsEnabled = false;
					cancel();
				};
				layout.Children.Add(btCancel);
			}
			Content = layout;
		}

		/// <summary>
		/// Показывает ход работы (вызывается из фонового потока).
		/// </summary>
		public void ReportProgress(object progress)
		{
			if (!(progress is ModalWorkerProgress p))
				return;
			// Values are copied off the progress object before posting, so later changes by the
			// worker don't alter what this update shows.
			string operation = p.Operation;
			int cur = p.CurValue, max = p.MaxValue;
			Device.BeginInvokeOnMainThread(() =>
			{
				_operation.Text = operation;
				_progressBar.IsVisible = _progress.IsVisible = max > 0;
				if (max > 0)
				{
					// For example, cur 30 and max 40 give 0.75 and "30 из 40"; a cur above max is
					// capped at a full bar.
					_progressBar.Progress = Math.Min(1.0, (double)cur / max);
					_progress.Text = $"{cur} из {max}";
				}
			});
		}

		// Окно закрывается только по окончании работы.
		protected override bool OnBackButtonPressed()
		{
			return true;
		}
	}
}
