/*
 * Runs a stock-control job as a tabbed page whose scan, log, spec, end and PK tabs share one
 * OINVProcModel. Scanner input arrives through the Scan event in OnScan. OnScan pauses the
 * scanner, trims the code, and on the spec or log tab asks whether to search there; otherwise it
 * passes the code to the scan tab with OnGetBCData as the callback. That callback shows the PK
 * tab, fills the scanned item or resets the scan tab. Leaving the scan tab while it holds an
 * unsaved item asks whether to log it. Exit releases the scanner and closes the page through its
 * parent.
 */
using System;
using System.Threading;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using DraneRex.Controls;
using DraneRex.Core;
using DraneRex.Dialogs;
using DraneRex.Scanner;

namespace DraneRex.OINV
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class OINVProcDlg : TabbedPage, IInputQuantityDlg
    {
        OINVContinueDlg _parent;
        OINVProcModel _model;
        InputQuantityDlg _inputQuantityDlg;

        /// <summary>
        /// May be null when MainModel has no scanner, so every use is null-checked; Exit closes it
        /// and clears it.
        /// </summary>
        IScanner _scanner;

        public OINVProcPageLog LogPage { get { return PageLog; } }
        public OINVProcPageScan ScanPage { get { return PageScan; } }
        /// <summary>
        /// Starts true and is set true again after a PK deletion, so the spec tab reloads.
        /// </summary>
        public bool IsNeedReloadSpec { get; set; }

        public MainModel MainModel { get { return _model.OINVModel.MainModel; } }

        public PKPage PKPage { get { return PagePK; } }

        public InputQuantityDlg InputQuantityDlg
        {
            get { return _inputQuantityDlg; }
            set { _inputQuantityDlg = value; }
        }

        public event EventHandler<string> Scan;

        public OINVProcDlg(OINVContinueDlg parent, OINVModel model)
        {
            _parent = parent;

            InitializeComponent();

            // Created after InitializeComponent because the model needs the already built log
            // page.
            _model = new OINVProcModel(model, PageLog);

            BarBackgroundColor = BaseControl.BackGroundColor;

            PageScan.SetModel(_model);
            PageLog.SetModel(_model);
            PageSpec.SetModel(_model);
            PageEnd.SetModel(_model);
            // The PK tab is keyed by the job ID and the "OINV" tag; OnDeletePK is called when a PK
            // is deleted there.
            PagePK.SetData(MainModel, _model.OINVModel.ProcData.JobID.ToString(), "OINV", OnDeletePK);

            // OnScan is subscribed before GetScanner receives the event, so input from the opened
            // scanner reaches it.
            Scan += OnScan;
            _scanner = MainModel.GetScanner(Scan);
            if (_scanner != null) _scanner.Open();

            IsNeedReloadSpec = true;

            CurrentPageChanged += OnCurrentPageChanged;

            EnableDisable();

            // An ended job loses its scan tab so no new items can be scanned, and its log is
            // loaded at once.
            if (model.ProcData.IsEnded)
            {
                Children.Remove(ScanPage);
                LogPage.ReloadLog();
            }

            _inputQuantityDlg = null;
        }

        /// <summary>
        /// If the user leaves the scan tab while it holds filled data, a Yes logs the item and
        /// reloads, or returns to the scan tab if the input fails. A No discards the item: it
        /// reloads, clears the flag and refreshes the scan tab.
        /// </summary>
        private void OnCurrentPageChanged(object sender, EventArgs e)
        {
            if (CurrentPage != PageScan && _model.IsFillScanPage)
            {
                MessageBox.Show(
                    String.Format("Добавить в журнал просканированный товар \"{0}\" ?", _model.BarCodeEBText),
                    "Внимание!", MessageBoxButtons.YesNo, MessageBoxIcon.Question, (sndr, ev) =>
                    {
                        if (ev == DialogResult.Yes)
                        {
                            if (PageScan.TryInput())
                            {
                                ReloadPages();
                            }
                            else
                            {
                                CurrentPage = PageScan;
                            }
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
            {
                ReloadPages();
            }
        }

        /// <summary>
        /// Only the spec and log tabs reload here; any other tab is left as is.
        /// </summary>
        public void ReloadPages()
        {
            if (CurrentPage == PageSpec)
            {
                PageSpec.ReloadSpec(true);
            }
            else if (CurrentPage == PageLog)
            {
                PageLog.ReloadLog();
            }
        }

        public void OnScan(object sender, string e)
        {
            // Scans are ignored while a quantity dialog is open.
            if (InputQuantityDlg == null)
            {
                if (_scanner != null) _scanner.Activate(false);
                Thread.Sleep(500);

                // Trailing newlines, spaces and NULs are removed, so "123\n" becomes "123"; an
                // empty result skips the lookup but still reactivates the scanner.
                var barcode = SafeString.AvoidNull(e).Trim(new char[] { '\n', ' ', '\0' });
                if (!String.IsNullOrEmpty(barcode))
                {
                    var msg = String.Format("Найти товар со штрихкодом {0}", barcode);
                    // On the spec or log tab a Yes searches that tab; a No falls back to scan-tab
                    // input unless the job has ended.
                    if (CurrentPage == PageSpec)
                    {
                        msg += " в спецификации?";
                        MessageBox.Show(msg, "Внимание!", MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                            (sndr, ev) =>
                            {
                                if (ev == DialogResult.Yes)
                                {
                                    FindInSpec(barcode);
                                }
                                else if (!_model.OINVModel.ProcData.IsEnded)
                                {
                                    PageScan.OnScan(barcode, OnGetBCData);
                                }
                            });
                    }
                    else if (CurrentPage == PageLog)
                    {
                        msg += " в журнале?";
                        MessageBox.Show(msg, "Внимание!", MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                            (sndr, ev) =>
                            {
                                if (ev == DialogResult.Yes)
                                {
                                    FindInLog(barcode);
                                }
                                else if (!_model.OINVModel.ProcData.IsEnded)
                                {
                                    PageScan.OnScan(barcode, OnGetBCData);
                                }
                            });
                    }
                    else if (!_model.OINVModel.ProcData.IsEnded)
                    {
                        PageScan.OnScan(barcode, OnGetBCData);
                    }
                }
                if (_scanner != null) _scanner.Activate(true);
            }
        }

        /// <summary>
        /// Item1 false resets the scan tab. A non-empty Item2 shows the PK tab and resets the scan
        /// tab, and an empty Item2 fills the scan tab with the scanned item.
        /// </summary>
        private void OnGetBCData(object sender, Tuple<bool, string> e)
        {
            if (e.Item1)
            {
                if (!String.IsNullOrEmpty(e.Item2))
                {
                    // Index 2 makes the PK tab the third tab.
                    if (!Children.Contains(PKPage)) Children.Insert(2, PKPage);
                    PKPage.ReloadData();
                    _model.IsFillScanPage = false;
                    PageScan.ShowHideItems();
                }
                else
                {
                    FillScanned();
                }
            }
            else
            {
                _model.IsFillScanPage = false;
                PageScan.ShowHideItems();
            }
        }

        private void FindInSpec(string b)
        {
            SelectedItem = PageSpec;
            PageSpec.FindInSpec(b);
        }

        private void FindInLog(string b)
        {
            SelectedItem = PageLog;
            PageLog.FindInLog(b);
        }

        void FillScanned()
        {
            SelectedItem = PageScan;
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
        /// The scanner is released and the handler detached at most once, because _scanner is
        /// nulled. The parent is refreshed only for a kept job, and a deleted job also closes the
        /// continue dialog.
        /// </summary>
        public void Exit(bool isDeleted)
        {
            if (_scanner != null)
            {
                _scanner.Close();
                Scan -= OnScan;
                _scanner = null;
            }

            if (!isDeleted)
            {
                _parent.Refresh();
            }
            _parent.CloseProcDlg();

            if (isDeleted)
            {
                _model.OINVModel.CloseContinueDlg();
            }
        }

        public void EnableDisable()
        {
            PageLog.EnableDisable();
            PageEnd.EnableDisable();
        }

        protected override bool OnBackButtonPressed()
        {
            Exit();
            // Returning true consumes the back press; Exit does the closing.
            return true;
        }

        /// <summary>
        /// After the PK is deleted, the PK tab is shown or hidden again, the spec is flagged for
        /// reload and the log is reloaded.
        /// </summary>
        public void OnDeletePK(object obj, string pk)
        {
            _model.DeletePKDB(pk);
            ReloadPKPage();
			LogPage.ParentDlg.IsNeedReloadSpec = true;
			_model.IsReloadLog = true;
			LogPage.ReloadLog();
		}

        /// <summary>
        /// The PK tab is shown only while MainModel reports a persisted PK for this job, and is
        /// removed otherwise.
        /// </summary>
        public void ReloadPKPage()
        {
            if (MainModel.IsPersistPKInProc(_model.OINVModel.ProcData.JobID.ToString(), "OINV"))
            {
                if (!Children.Contains(PKPage)) Children.Insert(2, PKPage);
                PKPage.ReloadData();
            }
            else
            {
                if (Children.Contains(PKPage)) Children.Remove(PKPage);
            }
        }
    }
}
