/*
 * Hosts the tabs of a running inventory job: scan, log, specification and end pages, all sharing
 * one INVTProcModel. Scanner input arrives through the Scan event; it is cleaned, recognised and
 * either turned into a search on the spec or log page or sent to the scan page, whose result comes
 * back through OnGetBCData. Leaving the scan page with unsaved data asks whether to add it to the
 * log, and every page change reloads the spec or log page shown. Exit closes the scanner and hands
 * control back to the parent continue dialog.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using DraneRex.Dialogs;
using DraneRex.Controls;
using DraneRex.Objects;
using DraneRex.Scanner;
using DraneRex.Core;
using System.Threading;

namespace DraneRex.INVTF
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class INVT_FProcDlg : TabbedPage, IInputQuantityDlg
	{
		INVT_FContinueDlg _parent;
		
		INVTProcModel _model;
		
		InputQuantityDlg _inputQuantityDlg = null;
		public InputQuantityDlg InputQuantityDlg 
		{ 
			get
			{
				return _inputQuantityDlg;
			}
			set
			{
				_inputQuantityDlg = value;
			}
		}
		
		private IScanner _scanner;

		public event EventHandler<string> Scan;
		
        public INVT_FProcPageLog LogPage
        {
            get
            {
                return PageLog;
            }
        }

        public INVT_FProcPageScan ScanPage
        {
            get
            {
                return PageScan;
            }
        }

        public bool IsNeedReloadSpec { get; set; }

        public MainModel MainModel { get { return _model.INVT_FModel.MainModel; } }

		public INVT_FProcDlg(INVT_FContinueDlg parent, INVT_FModel model)
		{
			_parent = parent;
			InitializeComponent();

			_model = new INVTProcModel(model, PageLog);

            BarBackgroundColor = BaseControl.BackGroundColor;

            PageScan.SetModel(_model);
			PageLog.SetModel(_model);
			PageSpec.SetModel(_model);
			PageEnd.SetModel(_model);
			
			// Subscribing before GetScanner matters: the delegate passed there already contains
			// OnScan.
			Scan += OnScan;

			_scanner = MainModel.GetScanner(Scan);
			if (_scanner != null)
				_scanner.Open();
			
			IsNeedReloadSpec = true;
			CurrentPageChanged += OnCurrentPageChanged;
			EnableDisable();
			
            // A finished job gets no scan page, so the log is loaded right away.
            if (model.ProcData.IsEnded)
            {
                Children.Remove(ScanPage);
                LogPage.ReloadLog();
			}

			_inputQuantityDlg = null;
		}
		
		private void OnCurrentPageChanged(object sender, EventArgs e)
		{
			// Leaving the scan page while it holds scanned data asks whether to keep it.
			if (this.CurrentPage != PageScan && _model.IsFillScanPage)
			{
                MessageBox.Show(string.Format("Добавить в журнал просканированный товар \"{0}\" ?", _model.BarCodeEBText), "Внимание!", MessageBoxButtons.YesNo, MessageBoxIcon.Question, (sndr, ev) =>
                    {
                        if (ev == DialogResult.Yes)
                        {
                            // If the input fails, the user is sent back to the scan page instead
                            // of losing the data.
                            if (PageScan.TryInput())
                                ReloadPages();
                            else
                                CurrentPage = PageScan;
                        }
                        else
                        {
                            ReloadPages();
                            _model.IsFillScanPage = false;
                            PageScan.ShowHideItems();
                        }
                    });
            }
            else
                ReloadPages();
		}

		public void ReloadPages()
		{
			if (CurrentPage == PageSpec)
				PageSpec.ReloadSpec();
			else if (CurrentPage == PageLog)
				PageLog.ReloadLog();
		}

        public void OnScan(object sender, string e)
        {
            // Scans are ignored while a quantity dialog is open.
            if (InputQuantityDlg == null)
            {
                // The scanner is paused and the thread waits half a second before handling the
                // code.
                if (_scanner != null)
                    _scanner.Activate(false);
                Thread.Sleep(500);

                string barcode = SafeString.AvoidNull(e).Trim(new char[] { '\n', ' ', '\0' });
			    decimal? priceFromCode;
			    int? quantityFromCode;
			    // The recognizer may return a different barcode string; the price and quantity it
			    // extracts are not used here.
			    barcode = BarcodeRecognizer.IsBarcodeWithPrice(barcode, out priceFromCode, out quantityFromCode);

				if (!string.IsNullOrEmpty(barcode))
				{
                    string text = string.Format("Найти товар со штрихкодом {0}", barcode);
					if (this.CurrentPage == this.PageSpec)
					{
                        text += " в спецификации?";
						MessageBox.Show(text, "Внимание!", MessageBoxButtons.YesNo, MessageBoxIcon.Question, (sndr, ev) =>
							{
								if (ev == DialogResult.Yes)
									FindInSpec(barcode);
								else if (Children.Contains(PageScan))
									PageScan.OnScan(barcode, OnGetBCData);
							});
					}
					else if (this.CurrentPage == this.PageLog)
					{
                        text += " в журнале?";
						MessageBox.Show(text, "Внимание!", MessageBoxButtons.YesNo, MessageBoxIcon.Question, (sndr, ev) =>
							{
								if (ev == DialogResult.Yes)
									FindInLog(barcode);
								else if (Children.Contains(PageScan))
									PageScan.OnScan(barcode, OnGetBCData);
							});
					}
					else if (Children.Contains(PageScan))
						PageScan.OnScan(barcode, OnGetBCData);
				}
			    if (_scanner != null)
			        _scanner.Activate(true);
			}
		}

        /// <summary>
        /// Item1 true with an empty Item2 shows the scanned data; a message in Item2 or Item1 false
        /// clears the scan page instead.
        /// </summary>
        private void OnGetBCData(object sender, Tuple<bool, string> e)
        {
            if (e.Item1)
            {
                if (!string.IsNullOrEmpty(e.Item2))
                {
                    _model.IsFillScanPage = false;
                    PageScan.ShowHideItems();
                    return;
                }
                FillScanned();
            }
            else
            {
                _model.IsFillScanPage = false;
                PageScan.ShowHideItems();
            }
		}

		
		private void FindInSpec(string b)
		{
			this.SelectedItem = PageSpec;
			PageSpec.FindInSpec(b);
		}
		
		private void FindInLog(string b)
		{
			this.SelectedItem = PageLog;
			PageLog.FindInLog(b);
		}

        private void FillScanned()
        {
            this.SelectedItem = PageScan;
            PageScan.FIllData();
        }

        public bool IsWeight(string barcode)
        {
            return MainModel.IsWeight(barcode);
        }
        
	   public void Exit()
		{
			Exit(false);
		}

		/// <summary>
		/// The scanner is closed and unsubscribed only once, because the field is nulled here.
		/// </summary>
		public void Exit(bool isDeleted)
		{
			if (_scanner != null)
			{
				_scanner.Close();
				Scan -= OnScan;
				_scanner = null;
			}
			// A deleted job skips refreshing the parent and also closes the continue dialog.
			if (!isDeleted)
				_parent.Refresh();
			_parent.CloseProcDlg();
			if (isDeleted)
			{
				_model.INVT_FModel.CloseContinueDlg();
			}
		}

		public void EnableDisable()
		{
			PageLog.EnableDisable();
			PageEnd.EnableDisable();
		}

		protected override bool OnBackButtonPressed()
		{
			this.Exit();
			// Returning true consumes the back press; Exit does the closing.
			return true;
		}
	}
}
