/*
 * Checks MessageBox and ModalWorker against the Forms test host. The constructor calls
 * FormsHost.Start, so each test begins with a new activity whose application has an empty main
 * page. The dialogs are driven through Forms.CurrentAlert and the modal stack. FormsHost.RunUntil
 * pumps the UI thread until a condition holds, and fails after ten seconds. Show and RunProgress
 * return before any answer or completion, so results are captured in locals and checked only after
 * the UI thread has run.
 */
using System;
using System.Linq;
using System.Threading;
using DraneRex.Core;
using DraneRex.Dialogs;
using Xamarin.Forms;
using Xunit;

namespace DraneRex.Tests
{
	/// <summary>MessageBox and ModalWorker, as every screen uses them.</summary>
	[Collection("Forms")]
	public class DialogsTests
	{
		public DialogsTests()
		{
			FormsHost.Start();
		}

		[Theory]
		[InlineData("Да", DialogResult.Yes)]
		[InlineData("Нет", DialogResult.No)]
		public void YesNoMessageBoxCallsBackWithTheChosenAnswerAfterTheChoice(string button, DialogResult expected)
		{
			DialogResult? result = null;
			bool onMainThread = false;
			MessageBox.Show("Удалить данные?", "Внимание!", MessageBoxButtons.YesNo, MessageBoxIcon.Question, (s, e) =>
			{
				result = e;
				onMainThread = Forms.IsMainThread;
			});
			// Show only queues the alert; running the pending UI work is what puts it up.
			Forms.RunPending();

			Forms.Alert alert = Forms.CurrentAlert;
			Assert.Equal("Внимание!", alert.Title);
			Assert.Equal("Удалить данные?", alert.Message);
			Assert.Equal(new[] { "Да", "Нет" }, alert.Buttons);
			// The callback has not run yet, because no button has been chosen.
			Assert.Null(result);

			alert.Answer(button);
			// The answer's callback arrives through the UI thread, so the UI thread is pumped
			// until result is set.
			FormsHost.RunUntil(() => result != null);
			Assert.Equal(expected, result);
			Assert.True(onMainThread);
			Assert.DoesNotContain(alert, Forms.Alerts);
		}

		[Fact]
		public void OkMessageBoxShownFromAWorkerThreadCallsBackWithOk()
		{
			DialogResult? result = null;
			// Shown from a thread other than the UI thread, the alert still has to appear in the
			// UI thread's list.
			new Thread(() => MessageBox.Show("Документ отправлен", "Информация", MessageBoxButtons.OK, MessageBoxIcon.Asterisk,
				(s, e) => result = e)).Start();
			FormsHost.RunUntil(() => Forms.CurrentAlert?.Message == "Документ отправлен");

			Assert.Equal(new[] { "OK" }, Forms.CurrentAlert.Buttons);
			Forms.CurrentAlert.Answer("OK");
			FormsHost.RunUntil(() => result != null);
			Assert.Equal(DialogResult.OK, result);
		}

		[Fact]
		public void ModalWorkerRunsTheWorkOffTheMainThreadUnderItsPageAndCompletesOnTheMainThread()
		{
			var mayFinish = new ManualResetEventSlim();
			bool workOnMainThread = true, doneOnMainThread = false;
			RunWorkerCompletedEventArgs<string> done = null;
			ModalWorker.RunProgress<int, string>("Загрузка справочников", 7, (s, ev) =>
			{
				workOnMainThread = Forms.IsMainThread;
				ev.ReportProgress(new ModalWorkerProgress("Товары") { CurValue = 3, MaxValue = 10 });
				// Holds the work open so the progress page can be checked mid-run; the ten-second
				// timeout keeps a failed test from hanging.
				mayFinish.Wait(TimeSpan.FromSeconds(10));
				ev.Result = "прочитано " + ev.Argument;
			}, (s, ev) =>
			{
				done = ev;
				doneOnMainThread = Forms.IsMainThread;
			});

			Page page = Application.Current.MainPage.Navigation.ModalStack.Single();
			// The progress labels change on the UI thread after ReportProgress, so the test waits
			// for the 3 of 10 text to appear.
			FormsHost.RunUntil(() => Texts(page).Contains("3 из 10"));
			Assert.Contains("Загрузка справочников", Texts(page));
			Assert.Contains("Товары", Texts(page));
			Assert.Null(done);

			// Releasing the work lets it set Result, and only then do the page close and the
			// completion run.
			mayFinish.Set();
			FormsHost.RunUntil(() => done != null);
			Assert.False(workOnMainThread);
			Assert.True(doneOnMainThread);
			Assert.Null(done.Error);
			Assert.Equal("прочитано 7", done.Result);
			Assert.Empty(Application.Current.MainPage.Navigation.ModalStack);
		}

		[Fact]
		public void ModalWorkerHandsTheWorksExceptionToTheCompletionAsError()
		{
			RunWorkerCompletedEventArgs<object[]> done = null;
			ModalWorker.Run("Отправка документа", null, (s, ev) =>
			{
				ev.Result = new object[] { true };
				// The throw discards the Result set just before it: the completion sees the error
				// and a null Result.
				throw new BaseException("Сервер недоступен");
			}, (s, ev) => done = ev);

			FormsHost.RunUntil(() => done != null);
			Assert.IsType<BaseException>(done.Error);
			Assert.Equal("Сервер недоступен", done.Error.Message);
			Assert.False(done.Cancelled);
			Assert.Null(done.Result);
			Assert.Empty(Application.Current.MainPage.Navigation.ModalStack);
		}

		[Fact]
		public void CancellingTheModalWorkerEndsTheWorkAtItsNextCheckAsCancelled()
		{
			RunWorkerCompletedEventArgs<object[]> done = null;
			ModalWorker.Run("Поиск сервера", null, (s, ev) =>
			{
				while (true)
				{
					// Interrogate is the loop's only way out, since the loop has no exit condition
					// of its own.
					ev.Interrogate();
					ev.Sleep(20);
				}
			}, (s, ev) => done = ev);

			Page page = Application.Current.MainPage.Navigation.ModalStack.Single();
			// The progress page's only button is its cancel button; Single fails if the layout
			// holds any other button.
			Button cancel = ((Layout<View>)((ContentPage)page).Content).Children.OfType<Button>().Single();
			((IButtonController)cancel).SendClicked();
			FormsHost.RunUntil(() => done != null);
			Assert.True(done.Cancelled);
			Assert.Null(done.Error);
		}

		static string[] Texts(Page page)
		{
			// Collects the label texts of the page's top layout, assuming a ContentPage whose
			// Content is a Layout<View>.
			return ((Layout<View>)((ContentPage)page).Content).Children.OfType<Label>().Select(l => l.Text).ToArray();
		}
	}
}
