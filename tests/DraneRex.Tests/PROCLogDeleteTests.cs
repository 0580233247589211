/*
 * A UI test of choosing log rows to delete from an inventory log. It reaches the rows through the
 * Xamarin.Forms element tree, because the delete list is ticked by check boxes. Descendants walks
 * that tree, and Tick uses it to find a row by its label and check the box. The test deletes one
 * row, cancels once, and then deletes all rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using Xunit;

namespace DraneRex.Tests
{
	/// <summary>PROCLogDelete, the choice of the log rows to delete, as INVT's log opens it.</summary>
	[Collection("Forms")]
	public class PROCLogDeleteTests : IDisposable
	{
		/// <summary>
		/// Read before the constructor changes the variable, and put back by Dispose.
		/// </summary>
		readonly string _manufacturer = Environment.GetEnvironmentVariable("ANDROID_MANUFACTURER");
		AppDriver _app;

		public PROCLogDeleteTests()
		{
			Environment.SetEnvironmentVariable("ANDROID_MANUFACTURER", "M3Mobile");
		}

		public void Dispose()
		{
			// Leaves the open dialog unless an alert is showing or no login happened.
			if (_app != null && Forms.CurrentAlert == null)
				_app.Do("back");
			Environment.SetEnvironmentVariable("ANDROID_MANUFACTURER", _manufacturer);
		}

		/// <summary>
		/// Returns the element followed by all its logical descendants, depth first, parent before
		/// children.
		/// </summary>
		static IEnumerable<Element> Descendants(Element element) =>
			new[] { element }.Concat(((IElementController)element).LogicalChildren.SelectMany(Descendants));

		/// <summary>The row's check box ticked, as a touch on it does (the host's tap on a row touches the row).</summary>
		static void Tick(string rowText)
		{
			// The last modal page is cast to TabbedPage; the cast throws if the delete dialog is
			// not on top.
			var dlg = (TabbedPage)Xamarin.Forms.Application.Current.MainPage.Navigation.ModalStack.Last();
			ListView list = Descendants(dlg.CurrentPage).OfType<ListView>().First();
			// Picks the first cell whose view holds a Label with exactly this text; First throws
			// if no row matches.
			Cell row = ((ITemplatedItemsView<Cell>)list).TemplatedItems.First(c => Descendants(((ViewCell)c).View).OfType<Label>().Any(l => l.Text == rowText));
			Descendants(((ViewCell)row).View).OfType<CheckBox>().First().IsChecked = true;
		}

		[Fact]
		public void CancelKeepsTheLogSelectedRowsThenAllRowsAreDeleted()
		{
			AppDriver app = _app = AppDriver.LoggedIn();
			app.Do("tap ciInventory");
			app.Do("tap ciINVT");
			app.Do("tap Начать");
			app.WaitFor("Приступить к инвентаризации?");
			app.Do("tap Продолжить");
			foreach (string code in new[] { "4607001234562", "4607001234579", "4600000000015" })
			{
				app.Do("scan " + code);
				app.Do("tap Ввод");
			}
			app.Do("tap Журнал");
			app.Do("tap btDelete");
			Tick("4607001234579");
			app.Do("tap btConfirmDelete");
			// The confirmation counts the ticked rows, here 1.
			Assert.Contains("Удалить выделенные записи (1 шт.)", app.Screen);
			// Cancel returns to the log with the ticked row still in it.
			Assert.Contains("4607001234579", app.Do("tap Отмена"));

			app.Do("tap btConfirmDelete");
			string log = app.Do("tap Удалить");
			Assert.DoesNotContain("4607001234579", log);
			Assert.Contains("4607001234562", log);
			Assert.Contains("4600000000015", log);

			app.Do("tap btDelete");
			app.Do("tap btConfirmDelete");
			app.Do("tap Удалить все записи");
			// Deleting all rows leaves no barcode line in the log and no quantity-1 line in the
			// specification.
			Assert.DoesNotContain("| 46", app.Do("tap Удалить"));
			Assert.DoesNotContain("| 1 |", app.Do("tap Специф."));
		}
	}
}
