/*
 * Runs one WIWO job as a tabbed dialog. It builds a single WIWOProcModel that the scan, log, spec,
 * end and insertion pages all share, and it routes scanner input among them. A scan goes to an
 * open order dialog first and is dropped while a quantity dialog is open. Otherwise it can search
 * the spec or log page, or go to the scan page for lookup. Leaving the scan page with unsaved data
 * asks whether to log it. The PK tab is added or removed according to whether PK data persists for
 * the job, and Exit releases the scanner before handing control back to the parent dialog.
 */
using DraneRex.Core;
using DraneRex.Scanner;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraneRex.WIWO
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class WIWOProcDlg : TabbedPage , Dialogs.IInputQuantityDlg
    {
        #region Свойства
        public WIWOProcPageLog LogPage { get { return PageLog; } }
        public WIWOProcPageScan ScanPage { get { return PageScan; } }
        public WIWOProcPageEnd EndPage { get { return PageEnd; } }
        public Dialogs.PKPage PKPage { get { return PagePK; } }
        public WIWOProcPageIns InsertionPage { get { return PageInsertion; } }

        private WIWOContinueDlg _parent;
        private WIWOProcModel _model;

        private IScanner _scanner;

        public bool IsNeedReloadSpec { set; get; }

        public MainModel MainModel { get { return _model.WIWOModel.MainModel; } }

        public Dialogs.InputQuantityDlg InputQuantityDlg { get; set; }

        public WIWOOrderDlg OrderDlg { get; set; }
        #endregion            
        public WIWOProcDlg(WIWOContinueDlg parent, WIWOModel model)
        {
            _parent = parent;
            InitializeComponent();
            // PageLog is only created by InitializeComponent, so the model must be built after
            // that call; every page then receives this same instance and shares its state.
            _model = new WIWOProcModel(model, PageLog);
            BarBackgroundColor = DraneRex.Controls.BaseControl.BackGroundColor;

            PageScan.SetModel(_model);
            PageLog.SetModel(_model);
            PageSpec.SetModel(_model);
            PageEnd.SetModel(_model);
            PageInsertion.SetModel(_model);

            // The job ID and the "WIWO" tag identify which PK records the page shows, and
            // OnDeletePK is called back when one is deleted.
            PagePK.SetData(MainModel, _model.WIWOModel.ProcData.JobID.ToString(), "WIWO", OnDeletePK);

            // Inside the class, Scan is the event's delegate, so subscribing first makes
            // GetScanner receive a delegate that already contains OnScan rather than null.
            Scan += OnScan;
            _scanner = MainModel.GetScanner(Scan);
            if (_scanner != null)
                _scanner.Open();

            // Starts true so the spec page loads its data when it is first needed.
            IsNeedReloadSpec = true;


            CurrentPageChanged += OnCurrentPageChanged;
            
            EnableDisable();
            
            // An ended job keeps its log and PK views, but loses the scan tab and cannot delete PK
            // entries.
            if (model.ProcData.IsEnded)
            {
                Children.Remove(ScanPage);
                LogPage.ReloadLog();
                PagePK.DisableDelete();
            }

            // Null here means no quantity dialog is open, so OnScan does not drop scans.
            InputQuantityDlg = null;

            ReloadPKPage();
        }

        #region Обработка событий
        private void OnCurrentPageChanged(object sender, EventArgs e)
        {
            // Fires when the user leaves the scan page while it still holds scanned data. Yes
            // tries to save it: on success the new tab reloads, on failure the user is sent back
            // to the scan page. No reloads the new tab and discards the scan.
            if (CurrentPage != PageScan && _model.IsFillScanPage)
            {
                Dialogs.MessageBox.Show($@"Добавить в журнал просканированный товар ""{_model.BarCodeEBText}"" ?", "Внимание!",
                                            Dialogs.MessageBoxButtons.YesNo, Dialogs.MessageBoxIcon.Question,
                                            (sndr, ev) =>
                                            {
                                                if (ev == Dialogs.DialogResult.Yes)
                                                {
                                                    if (PageScan.TryInput())
                                                    {
                                                        ReloadPages();
                                                    }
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
                // Returning here stops the new tab from reloading before the user answers the
                // question.
                return;
            }
            ReloadPages();
        }

        /// <summary>
        /// Reloads only the spec, log or end tab. Any other current page is left as it is.
        /// </summary>
        public void ReloadPages()
        {
            if (CurrentPage == PageSpec)
            {
                PageSpec.ReloadSpec();
                return;
            }
            if (CurrentPage == PageLog)
            {
                PageLog.ReloadLog();
                return;
            }
            if (CurrentPage == PageEnd)
            {
                PageEnd.Reload();
                return;
            }
        }

        #region Обработка штрихкода
        public event EventHandler<string> Scan;

        /// <summary>
        /// Checks in a fixed order: an open order dialog takes the scan, an open quantity dialog
        /// blocks it, and otherwise the current tab decides what happens.
        /// </summary>
        public void OnScan(object sender, string e)
        {
            if (OrderDlg != null)
            {
                OrderDlg.OnScan(this, e);
                return;
            }
            if (InputQuantityDlg != null) // если вызван диалог салда набора, то сканирование в основное окно не передаём
                return;

            // The scanner is switched off and the thread waits 500 ms before the code reads the
            // barcode. The scanner is switched back on at the end, even when the barcode is empty.
            if (_scanner != null)
                _scanner.Activate(false);
            Thread.Sleep(500);
            // Strips spaces, NUL and newline characters from both ends. If nothing remains, the
            // lookup is skipped.
            string barcode = SafeString.AvoidNull(e).Trim(' ', '\0', '\n');

            if (!string.IsNullOrEmpty(barcode))
            {
                string m = $"Найти товар со штрихкодом {barcode}";
                // On the spec or log tab, the user picks between searching that tab and scanning
                // normally. Answering No still passes the barcode to the scan page, unless the job
                // has ended.
                if (CurrentPage == PageSpec)
                {
                    m += " в спецификации?";
                    Dialogs.MessageBox.Show(m, "Внимание!", Dialogs.MessageBoxButtons.YesNo,
                        Dialogs.MessageBoxIcon.Question,
                        (sndr, ev) =>
                        {
                            if (ev == Dialogs.DialogResult.Yes)
                            {
                                FindInSpec(barcode);
                            }
                            else
                            {
                                if (!_model.WIWOModel.ProcData.IsEnded)
                                    PageScan.OnScan(barcode, OnGetBCData);
                            }
                        });

                }
                else if (CurrentPage == PageLog)
                {
                    m += " в журнале?";
                    Dialogs.MessageBox.Show(m, "Внимание!", Dialogs.MessageBoxButtons.YesNo,
                        Dialogs.MessageBoxIcon.Question,
                        (sndr, ev) =>
                        {
                            if (ev == Dialogs.DialogResult.Yes)
                            {
                                FindInLog(barcode);
                            }
                            else
                            {
                                if (!_model.WIWOModel.ProcData.IsEnded)
                                    PageScan.OnScan(barcode, OnGetBCData);
                            }
                        });
                }
                else if (!_model.WIWOModel.ProcData.IsEnded) PageScan.OnScan(barcode, OnGetBCData);
            }
            if (_scanner != null)
                _scanner.Activate(true);
        }

        /// <summary>
        /// Item1 false means the lookup failed, so the scan state is cleared. A non-empty Item2
        /// shows and refreshes the PK tab instead of filling the scan form. An empty Item2 opens
        /// the scan tab and fills it.
        /// </summary>
        private void OnGetBCData(object sender, Tuple<bool, string> e)
        {
            if (e.Item1)
            {
                if (!string.IsNullOrEmpty(e.Item2))
                {
                    // Index 2 puts the PK tab third among the children.
                    if (!Children.Contains(PKPage))
                        Children.Insert(2, PKPage);
                    PKPage.ReloadData();
                    _model.IsFillScanPage = false;
                    PageScan.ShowHideItems();
                }
                else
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
            SelectedItem = PageSpec;
            PageSpec.FindInSpec(b);
        }
        private void FindInLog(string b)
        {
            SelectedItem = PageLog;
            PageLog.FindInLog(b);
        }

        private void FillScanned()
        {
            SelectedItem = PageScan;
            PageScan.FIllData();
        }
        #endregion
        #endregion

        #region Методы       
        /// <summary>
        /// Passes the weight check for a barcode straight to MainModel.
        /// </summary>
        public bool IsWeigth(string barcode)
        {
            return MainModel.IsWeight(barcode);
        }

        public void Exit()
        {
            Exit(false);
        }

        /// <summary>
        /// Nulling _scanner makes a second call skip the close and the unsubscribe. The parent is
        /// refreshed only when nothing was deleted. This dialog is closed every time, and after a
        /// deletion the continue dialog is closed as well.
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
                _parent.Refresh();
            _parent.CloseProcDlg();
            if (isDeleted)
                _model.WIWOModel.CloseContinueDlg();
        }
                        
        /// <summary>
        /// Only the log and end pages update their enabled state here.
        /// </summary>
        public void EnableDisable()
        {
            PageLog.EnableDisable();
            PageEnd.EnableDisable();
        }

        /// <summary>
        /// Returning true tells Xamarin.Forms that the back press was handled, so Exit alone
        /// controls how the dialog closes.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            Exit();
            return true;
        }

        /// <summary>
        /// Keeps the PK tab in step with storage: it is added and refreshed when PK data exists for
        /// this job, and removed when none does.
        /// </summary>
        public void ReloadPKPage()
        {
            if (MainModel.IsPersistPKInProc(_model.WIWOModel.ProcData.JobID.ToString(), "WIWO"))
            {
                if (!Children.Contains(PKPage))
                    Children.Insert(2, PKPage);
                PKPage.ReloadData();
            }
            else
            {
                if (Children.Contains(PKPage))
                    Children.Remove(PKPage);
            }
        }

        /// <summary>
        /// After the DB delete, the PK tab may disappear if no PK data remains. The spec is marked
        /// stale through the log page's parent, and the log is forced to reload.
        /// </summary>
        public void OnDeletePK(object obj, string pk)
        {
            _model.DeletePKDB(pk);
            ReloadPKPage();
            LogPage.ParentDlg.IsNeedReloadSpec = true;
            _model.IsReloadLog = true;
            LogPage.ReloadLog();
        }

        public void RefreshInsertions()
        {
            InsertionPage.RefreshInsertions();
        }
        #endregion
    }
}
