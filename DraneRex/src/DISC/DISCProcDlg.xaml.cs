/*
 * A tabbed page for working through a markdown job, with scan, log, specification and end tabs
 * that share one DISCProcModel. The constructor gives the Scan event to MainModel.GetScanner and
 * subscribes OnScan, so scanned barcodes arrive there. On the specification or log tab, OnScan
 * asks whether to search that tab. Otherwise, or when the answer is No, it passes the barcode to
 * the scan page with OnGetBCData as the callback. A finished job loses its scan tab. Exit releases
 * the scanner and returns control to DISCContinueDlg.
 */
using System;
using System.Collections.Generic;
using System.Threading;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using DraneRex.Controls;
using DraneRex.Core;
using DraneRex.Dialogs;
using DraneRex.Objects;
using DraneRex.Scanner;

namespace DraneRex.DISC
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DISCProcDlg : TabbedPage, IInputQuantityDlg
    {
        #region Fields
        /// <summary>
        /// Refreshed, unless the job was deleted, and asked to close this page on exit.
        /// </summary>
        DISCContinueDlg _parent;
        DISCProcModel _model;
        InputQuantityDlg _inputQuantityDlg;// окно ввода количества
        IScanner _scanner;
        /// <summary>
        /// Given to MainModel.GetScanner as the target for scanned codes; OnScan is removed from it
        /// when the page exits.
        /// </summary>
        public event EventHandler<string> Scan;
        #endregion

        #region Props
        public DISCProcPageLog LogPage
        {
            get { return PageLog; }
        }
        public DISCProcPageScan ScanPage
        {
            get { return PageScan; }
        }
        public bool IsNeedReloadSpec
        {
            get;
            set;
        }
        public MainModel MainModel
        {
            get { return _model.DISCModel.MainModel; }
        }
        /// <summary>
        /// While this is non-null, OnScan ignores scans, so an open quantity entry is not
        /// interrupted.
        /// </summary>
        public InputQuantityDlg InputQuantityDlg
        {
            get { return _inputQuantityDlg; }
            set { _inputQuantityDlg = value; }
        }
        #endregion

        #region Constructors
        public DISCProcDlg(DISCContinueDlg parent, DISCModel model)
        {
            _parent = parent;
            InitializeComponent();
            // The model is built around the log page, and then every tab gets the same model
            // instance.
            _model = new DISCProcModel(model, this.PageLog);
            BarBackgroundColor = BaseControl.BackGroundColor;
            PageScan.SetModel(_model);
            PageLog.SetModel(_model);
            PageSpec.SetModel(_model);
            PageEnd.SetModel(_model);
            
            Scan += OnScan;
            _scanner = MainModel.GetScanner(Scan);
            if (_scanner != null)
            {
                _scanner.Open();  //переход в режим - непрерывного сканирования
            }
            IsNeedReloadSpec = true;
            this.CurrentPageChanged += OnCurrentPageChanged;
            EnableDisable();
            // For a finished job the scan tab is removed so no new items are entered, and the log
            // is reloaded directly.
            if (model.ProcData.IsEnded)
            {
                this.Children.Remove(this.ScanPage);
                this.LogPage.ReloadLog();
            }
            _inputQuantityDlg = null;
            PROCPrinterModel.GetLabelData(MainModel, _model.DISCModel.BO);
        }
        #endregion

        private void OnCurrentPageChanged(object sender, EventArgs e)
        {
            ReloadPages();
        }
        /// <summary>
        /// Only the specification and log tabs reload when they are selected; the scan and end tabs
        /// are left as they are.
        /// </summary>
        public void ReloadPages()
        {
            if (this.CurrentPage == this.PageSpec)
            {
                this.PageSpec.ReloadSpec();
            }
            else
                if (this.CurrentPage == this.PageLog)
            {
                this.PageLog.ReloadLog();
            }
        }
        /// <summary>
        /// The scanner is deactivated while a barcode is handled and reactivated afterwards, with a
        /// 500 ms pause first. Newlines, spaces and NUL characters are trimmed from both ends, so
        /// "12345\0" becomes "12345". A value that is empty after trimming is ignored.
        /// </summary>
        public void OnScan(object sender, string e)
        {
            if (this.InputQuantityDlg == null)
            {
                if (_scanner != null)
                {
                    _scanner.Activate(false);
                }
                Thread.Sleep(500);
                string barcode = SafeString.AvoidNull(e).Trim(new char[] { '\n', ' ', '\0' });
                if (!string.IsNullOrEmpty(barcode))
                {
                    string mes = string.Format("Найти товар со штрихкодом {0}", barcode);
                    if (this.CurrentPage == this.PageSpec)
                    {
                        mes += " в спецификации?";
                        // Yes searches the specification tab; No handles the code as an ordinary
                        // scan on the scan page.
                        MessageBox.Show(mes, "Внимание!", MessageBoxButtons.YesNo, MessageBoxIcon.Question, (sndr, ev) =>
                        {
                            if (ev == DialogResult.Yes)
                            {
                                this.FindInSpec(barcode);
                            }
                            else
                            {
                                this.PageScan.OnScan(barcode, OnGetBCData);
                            }
                        });

                    }
                    else
                    if (this.CurrentPage == this.PageLog)
                    {
                        mes += " в журнале?";
                        MessageBox.Show(mes, "Внимание!", MessageBoxButtons.YesNo, MessageBoxIcon.Question, (sndr, ev) =>
                        {
                            if (ev == DialogResult.Yes)
                            {
                                this.FindInLog(barcode);
                            }
                            else
                            {
                                this.PageScan.OnScan(barcode, OnGetBCData);
                            }
                        });
                    }
                    else
                    {
                        this.PageScan.OnScan(barcode, OnGetBCData);
                    }
                }
                if (_scanner != null)
                {
                    _scanner.Activate(true);
                }
            }
        }
        void OnGetBCData(object sender, bool e)
        {
            // On a successful lookup the app switches to the scan tab, when shown, and fills it. On
            // failure the scan page hides its item fields.
            if (e)
            {
                FillScanned();
            }
            else
            {
                _model.IsFillScanPage = false;
                this.PageScan.ShowHideItems();
            }
        }
        
        private void FindInSpec(string b)
        {
            this.SelectedItem = this.PageSpec;
            this.PageSpec.FindInSpec(b);
        }
        private void FindInLog(string b)
        {
            this.SelectedItem = this.PageLog;
            this.PageLog.FindInLogBC(b);
        }
        private void FillScanned()
        {
            // The scan tab is switched to only if it is still present, since it is removed for
            // finished jobs. Its data is filled either way.
            if (this.Children.Contains(this.PageScan))
            {
                this.SelectedItem = this.PageScan;
            }
            this.PageScan.FIllData();
        }
        public bool IsWeight(string barcode)
        {
            return MainModel.IsWeight(barcode);
        }
        #region закрытие
        public void Exit()
        {
            Exit(false);
        }
        /// <summary>
        /// When isDeleted is true the parent is not refreshed, and the continue dialog is closed
        /// after this page. The scanner is closed and unsubscribed first in both cases.
        /// </summary>
        public void Exit(bool isDeleted)
        {
            if (_scanner != null)
            {
                _scanner.Close();// "закрытие интерфейса и освобождение памяти"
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
                _model.DISCModel.CloseContinueDlg();
            }
        }
        #endregion
        public void EnableDisable()
        {
            PageLog.EnableDisable();
            this.PageEnd.EnableDisable();
        }
        #region override
        /// <summary>
        /// Back runs Exit and returns true, which stops the default back navigation.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            Exit();
            return true;
        }
        #endregion

    }
}
