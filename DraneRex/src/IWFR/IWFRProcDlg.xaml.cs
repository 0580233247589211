/*
 * Hosts a job's processing session as tabs (scan, log, specification, end and PK pages) that all
 * share one IWFRProcModel, routes scanner input to them and hands control back to the parent
 * dialog on exit. The constructor builds the model, gives it to each page and opens the scanner,
 * whose Scan event is handled by OnScan. A barcode scanned on the specification or log tab can be
 * searched there. Otherwise it goes to the scan page unless the job is ended, and OnGetBCData then
 * shows the PK tab or fills the scan page. Leaving a filled scan tab first asks whether to add the
 * scanned item to the log.
 */
using DraneRex.Controls;
using DraneRex.Core;
using DraneRex.Dialogs;
using DraneRex.Scanner;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraneRex.IWFR
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class IWFRProcDlg : TabbedPage, IInputQuantityDlg
	{

		public IWFRProcPageSpec SpecPage
		{
			get => PageSpec;
		}

		public IWFRProcPageLog LogPage
		{
			get => PageLog;
		}

		public IWFRProcPageScan ScanPage
		{
			get => PageScan;
		}

		public PKPage PKPage
		{
			get => PagePK;
		}

		public bool IsNeedReloadSpec { get; set; }

		public MainModel MainModel => IWFRProcModel.IWFRModel.MainModel;

		public event EventHandler<string> Scan;

		private IWFRContinueDlg _parent;

		public IWFRProcModel IWFRProcModel { get; }

		private IScanner _scanner;

		private Smt_IWFRJob ProcData
		{
			get => IWFRProcModel.ProcData;
		}

		public InputQuantityDlg InputQuantityDlg { get; set; }

		public  IWFRProcDlg(IWFRContinueDlg parent, IWFRModel model)
		{
			_parent = parent;

			InitializeComponent();

			// The model is built with the log page before any page receives it through SetModel.
			IWFRProcModel = new IWFRProcModel(model, PageLog);

			BarBackgroundColor = BaseControl.BackGroundColor;
			PageScan.SetModel(IWFRProcModel);
			PageLog.SetModel(IWFRProcModel);
			PageSpec.SetModel(IWFRProcModel);
			PageEnd.SetModel(IWFRProcModel);
			// OnDeletePK is called back when a PK is deleted from this page.
			PagePK.SetData(MainModel, IWFRProcModel.IWFRModel.ProcData.GUID, "IWFR", OnDeletePK);

			// The handler is attached before GetScanner receives the event, so scanner input
			// reaches OnScan; _scanner may be null and every use checks for that.
			Scan += OnScan;
			_scanner = MainModel.GetScanner(Scan);
			if (_scanner != null) _scanner.Open();
			IsNeedReloadSpec = true;
			CurrentPageChanged += OnCurrentPageChanged;
			EnableDisable();
			// For an ended job the scan tab is removed so nothing new can be entered, and PK
			// deletion is turned off.
			if (model.ProcData.IsEnded) 
			{
				Children.Remove(ScanPage);
				LogPage.ReloadLog();
				PagePK.DisableDelete();
			}
			InputQuantityDlg = null;
			ReloadPKPage();
		}

		private void OnCurrentPageChanged(object sender, EventArgs e)
		{
			// Runs on every tab switch; only a switch away from a filled scan tab needs
			// confirmation.
			if (CurrentPage != PageScan && IWFRProcModel.IsFillScanPage)
			{
				MessageBox.Show(
					string.Format("Добавить в журнал просканированный товар \"{0}\" ?", IWFRProcModel.BarCodeEBText),
					"Внимание!", 
						MessageBoxButtons.YesNo, 
						MessageBoxIcon.Question, 
						new EventHandler<DialogResult>((sndr, ev) =>
						{
							if (ev == DialogResult.Yes)
							{
								// If the input succeeds, the tab the user switched to is reloaded;
								// if not, the user is sent back to the scan tab.
								PageScan.TryInput(
									new EventHandler<bool>((a, b) => 
									{
										if (b) ReloadPages();
										else CurrentPage = PageScan;
									}));
							}
							else 
							{
								// Declining drops the scanned data by clearing the fill flag and
								// refreshing the scan page.
								ReloadPages();
								IWFRProcModel.IsFillScanPage = false;
								PageScan.ShowHideItems();
							}
						}
						));
			}
			else ReloadPages();
		}

		private void ReloadPages()
		{
			if (CurrentPage == PageSpec) PageSpec.ReloadSpec();
			else if (CurrentPage == PageLog)
			{
				PageLog.ReloadLog();
			}
		}

		public void OnScan(object sender, String e)
		{
			// Scans are ignored while a quantity input dialog is open.
			if (InputQuantityDlg != null) return;

			if (_scanner != null) _scanner.Activate(false);

			// Newlines, spaces and NUL characters are cut from both ends, so "4601234\n" becomes
			// "4601234"; an empty result skips all handling.
			string barcode = SafeString.AvoidNull(e).Trim(new char[] { '\n', ' ', '\0' });
			if (!string.IsNullOrEmpty(barcode))
			{
				string str = string.Format("Найти товар со штрихкодом {0}", barcode);
				if (CurrentPage == PageSpec)
				{
					str += " в спецификации?";
					MessageBox.Show(str, "Внимание!",
						MessageBoxButtons.YesNo,
						MessageBoxIcon.Question,
						new EventHandler<DialogResult>((sndr, ev) =>
						{
							if (ev == DialogResult.Yes) FindInSpec(barcode);
							else if (!ProcData.IsEnded) PageScan.OnScan(barcode, OnGetBCData);
						}
						));
				}
				else if (CurrentPage == PageLog)
				{
					str += " в журнале?";
					MessageBox.Show(str, "Внимание!",
						MessageBoxButtons.YesNo,
						MessageBoxIcon.Question,
						new EventHandler<DialogResult>((sndr, ev) =>
						{
							if (ev == DialogResult.Yes) FindInLogEAN(barcode);
							else if (!ProcData.IsEnded) PageScan.OnScan(barcode, OnGetBCData);
						}
						));
				}
				else if (!ProcData.IsEnded) PageScan.OnScan(barcode, OnGetBCData);
			}

			if (_scanner != null) _scanner.Activate(true);
		}

		private void OnGetBCData(object sender, Tuple<bool, string> e)
		{
			// Item1 tells whether the lookup succeeded; a non-empty Item2 sends the result to the
			// PK tab, and an empty one fills the scan page.
			if (e.Item1)
			{
				if (!string.IsNullOrEmpty(e.Item2))
				{
					// The PK tab is added at tab index 2 only when absent, so it is never
					// duplicated.
					if (!Children.Contains(PKPage)) Children.Insert(2, PKPage);
					PKPage.ReloadData();
					IWFRProcModel.IsFillScanPage = false;
					PageScan.ShowHideItems();
				}
				else FillScanned();
			}
			else
			{
				IWFRProcModel.IsFillScanPage = false;
				PageScan.ShowHideItems();
			}
		}

		private void FindInSpec(string b)
		{
			SelectedItem = PageSpec;
			PageSpec.FindInSpec(b);
		}

		private void FindInLogEAN(string b)
		{
			SelectedItem = PageLog;
			PageLog.FindInLogEAN(b);
		}

		private void FillScanned()
		{
			SelectedItem = PageScan;
			PageScan.FIllData();
		}

		public void ToPageScan()
		{
			CurrentPage = PageScan;
		}

		public bool IsWeight(string barcode)
		{
			return MainModel.IsWeight(barcode);
		}

		public void Exit()
		{
			Exit(false);
		}

		public void Exit(bool isDeleted)
		{
			// Setting _scanner to null makes a repeated Exit skip closing the scanner again.
			if (_scanner != null)
			{
				_scanner.Close();
				Scan -= OnScan;
				_scanner = null;
			}
			// After a deletion the parent is not refreshed; the model's current active dialog is
			// closed instead.
			if (!isDeleted)
			{
				_parent.Refresh();
			}
			_parent.CloseProcDlg();
			if (isDeleted)
			{
				IWFRProcModel.IWFRModel.CloseCurActiveDlg(true);
			}
		}

		protected override bool OnBackButtonPressed()
		{
			Exit();
			// Returning true stops the default back navigation, because Exit does the closing.
			return true;
		}

		public void EnableDisable()
		{
			PageLog.EnableDisable();
			PageEnd.EnableDisable();
		}

		public void ReloadPKPage() 
		{
			// Keeps the PK tab in step with the stored data: shown and reloaded when PKs exist for
			// this job, removed when none do.
			if (MainModel.IsPersistPKInProc(IWFRProcModel.IWFRModel.ProcData.GUID, "IWFR"))
			{
				if (!Children.Contains(PKPage)) Children.Insert(2, PKPage);
				PKPage.ReloadData();
			}
			else 
			{
				if (Children.Contains(PKPage)) Children.Remove(PKPage);
			}
		}

		public void OnDeletePK(object obj, string pk)
		{
			IWFRProcModel.DeletePKDB(pk);
			ReloadPKPage();
			// After a PK deletion the specification is marked for reload through the log page's
			// parent dialog, and the log is refreshed.
			LogPage.ParentDlg.IsNeedReloadSpec = true;
			LogPage.ReloadLog();
		}
	}
}
