/*
 * A Xamarin.Forms page that shows a scan log as a sliding window of rows read from the model,
 * paging more rows in or out as the user scrolls to either edge of the loaded window. Tapping a
 * row makes it the single current row, kept in _currentItem; the change, find and single-row
 * delete actions all work on that row. Delete first switches the bottom bar to a confirm mode with
 * row checkboxes, then a modal dialog picks the delete scope and hands it back to DeleteLog.
 * SetModel must run before any action, since every load, find and delete goes through _model.
 */
using DraneRex.Controls;
using DraneRex.Dialogs;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraneRex.INVTF
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class INVT_FProcPageLog : ContentPage
	{
		#region Property
		public const int MAXROWSSHOW = 1000;

		/// <summary>
		/// The tapped row, or null when no row is current; only ResetCurrent, OnCellClicked and
		/// SetFinded change it.
		/// </summary>
		public INVT_FLogRow CurrentItem { get { return _currentItem; } }

		/// <summary>
		/// Throws an invalid cast if the page is hosted by anything other than an INVT_FProcDlg.
		/// </summary>
		public INVT_FProcDlg ParentDlg { get { return (INVT_FProcDlg)Parent; } }
		#endregion Property

		#region Event
		#endregion Event

		#region Field
		private INVTProcModel _model;

		private INVT_FLogRow _currentItem;
		/// <summary>
		/// Non-null while the edit dialog is open, which stops OnChange from pushing a second copy;
		/// CloseLogRowDlg clears it.
		/// </summary>
		private INVT_FLogRowDlg _logDlg;
		/// <summary>
		/// Non-null while the delete dialog is open; its callback clears it.
		/// </summary>
		private Dialogs.PROCLogDelete _logDeleteDlg;
		#endregion Field

		#region Constructor
		public INVT_FProcPageLog()
		{
			InitializeComponent();
			_currentItem = null;
			ResetCurrent();
			//
			_logDlg = null;
			_logDeleteDlg = null;
		}
		#endregion Constructor

		#region Public
		public void SetModel(INVTProcModel model)
		{
			_model = model;
			//
			LogRowsView.SeparatorColor = BaseControl.BackGroundColor;

			BodyStack.BackgroundColor = BaseControl.BtDisableColor;

			LogRowsView.HasUnevenRows = false;
			// Fixed row height lets VisibleRowsCount divide the view height by it, e.g. TextHeight
			// 20 gives 56.
			LogRowsView.RowHeight = Convert.ToInt32(model.BaseControl.TextHeight * 2.8);
		}

		public ObservableCollection<INVT_FLogRow> LogRows
		{
			get
			{
				// Returns null when no ObservableCollection of log rows is bound yet.
				return LogRowsView.ItemsSource as ObservableCollection<INVT_FLogRow>;
			}
			set
			{
				LogRowsView.ItemsSource = value;
			}
		}

		private int VisibleRowsCount
		{
			get
			{
				// Counts whole rows fitting the view, e.g. height 600 and row height 56 gives 10;
				// a zero or negative height still gives 1.
				return Math.Max(1, Convert.ToInt32(Math.Floor(LogRowsView.Height / LogRowsView.RowHeight)));
			}
		}
		public int MaxRowShow
		{
			get
			{
				// Window size is at least MAXROWSSHOW and grows only when a screen holds more than
				// 998 rows, e.g. 10 visible rows still gives 1000.
				return Math.Max(VisibleRowsCount + 2, MAXROWSSHOW);
			}
		}

		public IEnumerable<INVT_FLogRow> SelectedRows
		{
			get
			{
				return LogRows?.Where(x => x.IsSelect);
			}
		}

		private void OnSelectItem(object sender, SelectedItemChangedEventArgs e)
		{
			var selRows = SelectedRows;
		}

		private void ResetCurrent()
		{
			// A held row that is no longer marked current is kept as _currentItem.
			if (_currentItem != null && _currentItem.IsCurrent)
			{
				_currentItem.ChangeCurrent();
				_currentItem = null;
			}
		}

		private void OnCellClicked(object sender, EventArgs e)
		{
			try
			{
				var sl = sender as StackLayout;
				if (sl != null)
				{
					// The tapped StackLayout sits two levels below its ViewCell in the item
					// template, so this walk depends on that layout.
					var vCell = (ViewCell)sl.Parent.Parent;
					// check for null: take care of lists with differenct row types
					if (vCell.View != null)
					{
						INVT_FLogRow selItem = (vCell).BindingContext as INVT_FLogRow;
						//
						bool isCurrent = selItem == _currentItem;
						// Tapping the current row again only clears it, giving a toggle; tapping
						// another row moves the mark there.
						ResetCurrent();
						//
						if (!isCurrent)
						{
							selItem.ChangeCurrent();
							_currentItem = selItem;
						}
					}
				}
			}
			catch (Exception)
			{
				//If for any reason something goes wrong just keep calm and do nothing =)
			}
		}

		private void OnChange(object sender, EventArgs e)
		{
			if (LogRows == null || LogRows.Count == 0)
			{
				MessageBox.Show("В журнале отсутствуют записи для просмотра/изменения", "Внимание!",
					MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}
			//
			if (_currentItem == null)
			{
				MessageBox.Show("Выберите запись в журнале для просмотра/изменения", "Внимание!",
					MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}
			//
			if (_logDlg == null)
			{
				_logDlg = new INVT_FLogRowDlg(_model, _currentItem);
				//
				Navigation.PushModalAsync(_logDlg);
			}
		}

		public void CloseLogRowDlg()
		{
			if (_logDlg != null)
			{
				Navigation.PopModalAsync();
				_logDlg = null;
			}
		}

		private void OnDelete(object sender, EventArgs e)
		{
			if (LogRows != null && LogRows.Count > 0)
			{
				ShowBottom(isShowDel: true);
			}
			else
			{
				MessageBox.Show("В журнале отсутствуют записи для удаления", "Внимание!",
					MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
		}

		/// <summary>
		/// delLogType 0 deletes the current row, 1 deletes the checked rows plus the docsPK
		/// records, and 2 empties the whole log.
		/// </summary>
		public void DeleteLog(int delLogType, List<string> docsPK)
		{
			if (delLogType == 0)
			{
				INVT_FLogRow selRow = _currentItem;
				ResetCurrent();

				_model.DeleteINVT_FLogRow(selRow.Barcode, selRow.TimeScan);

				LogRows.Remove(selRow);
			}
			else if (delLogType == 1)
			{
				ResetCurrent();

				// The lazy Where over LogRows is copied first, because removing rows while
				// enumerating it would modify the collection mid-loop.
				foreach (INVT_FLogRow row in new List<INVT_FLogRow>(SelectedRows))
				{
					_model.DeleteINVT_FLogRow(row.Barcode, row.TimeScan);

					LogRows.Remove(row);
				}
				//
				if (docsPK != null && docsPK.Count > 0)
				{
					foreach (string docPk in docsPK)
					{
						_model.DeletePKDB(docPk);
					}
				}
			}
			else if (delLogType == 2)
			{
				ResetCurrent();

				_model.DeleteINVTLog();
				//+
				LogRows.Clear();
			}
			//
			ParentDlg.IsNeedReloadSpec = true;
			ShowBottom(false);
			ReloadLog(true);
			return;
		}

		private void OnBtFind(object sender, EventArgs e)
		{
			if (LogRows != null && LogRows.Count > 0)
			{
				ctrlFind.IsVisible = !ctrlFind.IsVisible;
			}
			else
			{
				MessageBox.Show("В журнале отсутствуют записи для поиска", "Внимание!",
					MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				ctrlFind.IsVisible = false;
			}
		}

		public void EnableDisable()
		{
			var model = _model.INVT_FModel.ProcData;
			btDelete.IsVisible = !model.IsEnded;
			btChange.ImageSource = model.IsEnded ? "View.png" : "Change.png";
		}

		private int MaxRowNum
		{
			get
			{
				// One below the model's highest row number, floored at 0, e.g. 50 gives 49 and 0
				// gives 0; paging and find use it as the last row.
				return Math.Max(0, _model.GetMaxLogRowNum() - 1);
			}
		}

		/// <summary>
		/// Starts at -1 so the first appearing row with a non-negative number counts as scrolling
		/// down.
		/// </summary>
		int _lastAppearedLogNum = -1;

		public void ReloadLog()
		{
			ReloadLog(false);
		}

		public void ReloadLog(bool reloadByModel)
		{
			// Rebuilds the window from row 0 when the model asks for it or the caller forces it.
			if (_model.IsReloadLog | reloadByModel)
			{
				LogRowsView.BeginRefresh();
				LogRows = new ObservableCollection<INVT_FLogRow>(GetRows());
				LogRowsView.EndRefresh();
			}
		}

		private List<INVT_FLogRow> GetRows()
		{
			return GetRows(0);
		}

		private List<INVT_FLogRow> GetRows(int startRowNum)
		{
			return _model.GetLogRows(startRowNum, MaxRowNum, MaxRowShow);
		}
		private List<INVT_FLogRow> GetRows(int startRowNum, int countToRead)
		{
			return _model.GetLogRows(startRowNum, MaxRowNum, countToRead);
		}

		private void OnItemAppearing(object sender, ItemVisibilityEventArgs e)
		{
			// Direction comes from comparing with the previous appearing row; an equal number
			// counts as scrolling up.
			int curRowNum = (e.Item as INVT_FLogRow).NumRow;
			//
			bool isScrollDown = true;
			if (_lastAppearedLogNum >= curRowNum)
				isScrollDown = false;
			_lastAppearedLogNum = curRowNum;
			//
			if ((isScrollDown && curRowNum == LogRows[LogRows.Count - 1].NumRow) ||
				(!isScrollDown && curRowNum == LogRows[0].NumRow))
				LoadLog(curRowNum, isScrollDown);
		}

		private void LoadLog(int appearRowNum, bool isToDown)
		{
			if (LogRows != null)
			{
				int firstLogRow = LogRows[0].NumRow;
				int lastLogRow = LogRows[LogRows.Count - 1].NumRow;
				//
				if (isToDown && lastLogRow <= appearRowNum)
				{
					int maxRowNum = MaxRowNum;
					// Nothing is read when the window already ends at the model's last row.
					if (maxRowNum > lastLogRow)
					{
						try
						{
							EnableDisableLoading(isEnable: false);
							//
							var rows = GetRows(startRowNum: appearRowNum + 1);
							//
							if (rows.Count > 0)
							{
								// Drops as many rows from the front as were read, e.g. appear
								// 2500, window 1000, 1000 rows read that stop before the end gives
								// 1500 > 1000, so the front 1000 go.
								if (appearRowNum - MaxRowShow > rows.Count && maxRowNum != rows[rows.Count - 1].NumRow)
								{
									for (int ndx = 0; ndx < rows.Count; ndx++)
									{
										LogRows.Remove(LogRows[0]);
									}
								}
								//
								foreach (var row in rows)
								{
									LogRows.Add(row.Copy());
								}
							}
							//
							ScrollToRowNum(appearRowNum, ScrollToPosition.End);
						}
						finally
						{
							// The finally block re-enables the list and hides the spinner even
							// when reading from the model throws.
							EnableDisableLoading(isEnable: true);
						}
					}
				}
				else if (!isToDown && appearRowNum <= firstLogRow && firstLogRow > 0)
				{
					try
					{
						EnableDisableLoading(isEnable: false);
						//
						int startNumRow = appearRowNum - MaxRowShow - 1;
						if (startNumRow < 0)
							startNumRow = 0;
						int countToRead = appearRowNum - startNumRow;
						//
						var rows = GetRows(startNumRow, countToRead);
						//
						//+Add to 0
						for (int ndx = rows.Count - 1; ndx >= 0; ndx--)
						{
							LogRows.Insert(0, rows[ndx]);
						}
						//
						//+Remove from end
						if (appearRowNum + MaxRowShow < LogRows.Count - rows.Count)
						{
							for (int ndx = 0; ndx < rows.Count; ndx++)
							{
								LogRows.Remove(LogRows[LogRows.Count - 1]);
							}
						}
						//
						ScrollToRowNum(appearRowNum, ScrollToPosition.Start);
					}
					finally
					{
						EnableDisableLoading(isEnable: true);
					}
				}
			}
		}

		/// <summary>
		/// Blocks taps and scrolling while a page loads and shows the spinner instead.
		/// </summary>
		private void EnableDisableLoading(bool isEnable)
		{
			LogRowsView.IsEnabled = isEnable;
			LoadingIndicator.IsVisible = !isEnable;
			LoadingIndicator.IsRunning = !isEnable;
		}

		private void ScrollToRowNum(int rowNum, ScrollToPosition scp)
		{
			try
			{
				// SingleOrDefault throws on duplicate row numbers; the catch below ignores that
				// and any scroll failure.
				var rowFind = LogRows.SingleOrDefault(x => x.NumRow == rowNum);
				if (rowFind != null)
				{
					LogRowsView.ScrollTo(rowFind, scp, animated: false);
				}
			}
			catch
			{
			}
		}

		private void OnFind(object sender, EventArgs e)
		{
			if (string.IsNullOrEmpty(ctrlFind.Text.Trim()))
			{
				MessageBox.Show("Выберите строку поиска", "Внимание!",
					MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}
			//
			int curRow = _currentItem != null ? _currentItem.NumRow : -1;
			FindInLog(ctrlFind.Text.Trim(), curRow);
		}

		private void FindInLog(string findText, int startFindRow)
		{
			ResetCurrent();
			// The model returns the matching row number, or a negative value when nothing matches.
			int finedRow = _model.FindInLogINVT(findText, startFindRow, MaxRowNum, MaxRowShow);
			if (finedRow >= 0)
			{
				// When the match lies outside the loaded window, the window is replaced by one
				// starting just before it and the row is marked again.
				if (!SetFinded(finedRow))
				{
					LogRows.Clear();
					LogRows = new ObservableCollection<INVT_FLogRow>(GetRows(finedRow - 1));
					//
					SetFinded(finedRow);
				}
			}
		}

		private bool SetFinded(int findRowNum)
		{
			var row = LogRows.SingleOrDefault(x => x.NumRow == findRowNum);
			if (row != null)
			{
				if (!row.IsCurrent)
					row.ChangeCurrent();

				_currentItem = row;

				LogRowsView.ScrollTo(row,
					(findRowNum < MaxRowNum - VisibleRowsCount) ? ScrollToPosition.Start : ScrollToPosition.MakeVisible, animated: false);
				return true;
			}
			return false;
		}

		public bool FindInLog(string barcode)
		{
			// The barcode is turned into its article key before searching, and the message reports
			// that key.
			string bc = _model.INVT_FModel.MainModel.GetBCArticleKey(barcode);
			FindInLog(bc, -1);
			// FindInLog resets the current row first, so a row still marked current here means the
			// search found it.
			if (_currentItem == null || !_currentItem.IsCurrent)
			{
				MessageBox.Show($"Элемент журнала с штрихкодом {bc} не найден!",
					"Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return false;
			}
			return true;
		}
		#endregion Public

		#region Private

		#region Bottom
		private void OnCancelDel(object sender, EventArgs e)
		{
			ShowBottom(false);
		}

		private void OnConfirmDel(object sender, EventArgs e)
		{
			if (LogRows == null || LogRows.Count == 0)
			{
				MessageBox.Show("Нет позиций журнала для удаления!", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return;
			}
			//
			if (_logDeleteDlg == null)
			{
				// The dialog gets the current and checked rows; its callback closes it, and any
				// choice other than -1 is passed to DeleteLog as scope and document keys.
				_logDeleteDlg = new DraneRex.Dialogs.PROCLogDelete(_currentItem, SelectedRows, (object sndr, Tuple<int, List<string>> selData) =>
				{
					Navigation.PopModalAsync();
					_logDeleteDlg = null;
					if (selData.Item1 != -1)
					{
						DeleteLog(selData.Item1, selData.Item2);
					}
				});
				Navigation.PushModalAsync(_logDeleteDlg);
			}
		}

		/// <summary>
		/// Confirm mode swaps the bottom bars and shows a checkbox on each loaded row; rows paged
		/// in later are not changed here.
		/// </summary>
		private void ShowBottom(bool isShowDel)
		{
			BottomStackConfirmDel.IsVisible = isShowDel;
			BottomStack.IsVisible = !isShowDel;
			//
			if (LogRows != null && LogRows.Count > 0)
			{
				foreach (var row in LogRows)
				{
					row.IsShowCheck = isShowDel;
				}
			}
		}
		#endregion Bottom

		#endregion Private
	}
}
