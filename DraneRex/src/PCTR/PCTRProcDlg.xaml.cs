/*
 * Runs one price-check job as a tabbed dialog. The constructor gives one shared PCTRProcModel to
 * the scan, log, end and image tabs, and opens a scanner that reports barcodes through the Scan
 * event to OnScan. It then removes the tabs that the job's state rules out. A trimmed barcode is
 * either sent to the scan tab's lookup, whose callback switches to that tab and fills it, or, on
 * the log tab, first offered to the user as a log search. Exit closes the scanner and unhooks
 * OnScan before control goes back to PCTRContinueDlg.
 */
using Android.Media;
using Java.Security;
using Java.Util;
using System;
using System.Collections.Generic;
using System.Threading;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using DraneRex.Core;
using DraneRex.Objects;
using DraneRex.Controls;
using DraneRex.Dialogs;
using DraneRex.Scanner;

namespace DraneRex.PCTR
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PCTRProcDlg : TabbedPage
    {
        public event EventHandler<string> Scan;
        private PCTRContinueDlg _parent;
        private PCTRProcModel _model;
        private IScanner _scanner = null;

        public PCTRProcPageLog LogPage { get { return PageLog; } }
        public PCTRProcPageScan ScanPage { get { return PageScan; } }
        public PCTRProcPageImage ImagePage { get { return PageImage; } }
        public MainModel MainModel { get { return _model.PCTRModel.MainModel; } }
        public PCTRProcDlg(PCTRContinueDlg parent, PCTRModel model)
        {

            _parent = parent;
            InitializeComponent();
            // PageLog is only assigned inside InitializeComponent, so the model must be created
            // after it or it would receive a null log page.
            _model = new PCTRProcModel(model, PageLog);

            BarBackgroundColor = Controls.BaseControl.BackGroundColor;

            PageScan.SetModel(_model);
            PageLog.SetModel(_model);
            PageEnd.SetModel(_model);
            ImagePage.SetModel(_model);

            // The subscription must come first: reading this.Scan passes the delegate as it is at
            // this moment, so subscribing afterwards would hand the scanner a delegate without
            // OnScan (null).
            this.Scan += OnScan;

            _scanner = MainModel.GetScanner(this.Scan);
            if (_scanner != null)
            {
                _scanner.Open();
            }

            CurrentPageChanged += OnCurrentPageChanged;

            EnableDisable();

            // With the image tab removed it can never become current, so the PageImage branch in
            // OnCurrentPageChanged is then never reached.
            if (!model.ProcData.IsLoadImage)
            {
                Children.Remove(ImagePage);
            }

            // A finished job gets no scanning tab, and its log is loaded at once because the
            // page-change handler only reloads on a tab switch.
            if (model.ProcData.IsEnded)
            {
                this.Children.Remove(ScanPage);
                LogPage.ReloadLog();
            }


            PROCPrinterModel.GetLabelData(this.MainModel, _model.PCTRModel.BO);
        }
        #region Page change
        /// <summary>
        /// The log is reloaded every time its tab is selected, so rows written by scanning
        /// elsewhere show up.
        /// </summary>
        private void OnCurrentPageChanged(object sender, EventArgs e)
        {
            if (this.CurrentPage == PageLog)
            {
                ReloadPages();
            }
            if (this.CurrentPage == PageImage)
            {
                PageImage.Refresh();
            }

        }
        /// <summary>
        /// Public but does nothing unless the log tab is the current one.
        /// </summary>
        public void ReloadPages()
        {
            if (CurrentPage == PageLog)
            {
                PageLog.ReloadLog();
            }
        }
        #endregion
        #region OnScan
        public void OnScan(object sender, string e)
        {
            // The scanner is paused while the barcode is handled and switched back on at the end
            // whichever branch runs.
            if (_scanner != null) _scanner.Activate(false);
            Thread.Sleep(500);
            // Strips newlines, spaces and NUL characters from both ends, so a scanner value
            // "4601234567890\n" becomes "4601234567890".
            var barcode = SafeString.AvoidNull(e).Trim(new char[] { '\n', ' ' , '\0' });

            if (!string.IsNullOrEmpty(barcode))
            {
                var msg = string.Format("Найти товар со штрихкодом {0}", barcode);
                // On the log tab the user chooses between searching the log and doing a normal
                // lookup; on any other tab the lookup runs straight away. A finished check does no lookup.
                if (CurrentPage == PageLog)
                {
                    msg += " в журнале?";

                    MessageBox.Show(msg, "Внимание!",
                         MessageBoxButtons.YesNo, MessageBoxIcon.Question, (sndr, ev) =>
                         {
                             if (ev == DialogResult.Yes)
                             {
                                 FindInLog(barcode);
                             }
                             else if (!_model.PCTRModel.ProcData.IsEnded)
                             {
                                 PageScan.OnScan(barcode, OnGetBCData);
                             }
                         });

                }
                else if (!_model.PCTRModel.ProcData.IsEnded)
                {
                    PageScan.OnScan(barcode, OnGetBCData);
                }
            }
            ImagePage.Refresh();
            if (_scanner != null) _scanner.Activate(true);
        }

        /// <summary>
        /// Called by the scan tab once its lookup finishes; the bool is ignored and the scan tab is
        /// always brought forward and refilled.
        /// </summary>
        private void OnGetBCData(object sender, bool e)
        {
            FillScanned();
        }
        #region
        private void FindInLog(string b)
        {
            // Only switches to the log tab; the barcode is not used here.
            this.SelectedItem = PageLog; ;
        }
        #endregion
        #region fill
        private void FillScanned()
        {
            this.SelectedItem = PageScan;
            PageScan.FIllData();
        }
        #endregion
        #endregion
        public bool IsWeight(string barcode)
        {
            return MainModel.IsWeight(barcode);
        }
        #region Exit
        public void Exit()
        {
            Exit(false);
        }
        /// <summary>
        /// With isDeleted false the parent is refreshed before this dialog closes; with true the
        /// refresh is skipped and, after closing, the continue dialog is closed through the model
        /// as well.
        /// </summary>
        public void Exit(bool isDeleted)
        {
            // The scanner is closed and OnScan unhooked only once, because _scanner is cleared, so
            // a second Exit skips this block.
            if (_scanner != null)
            {
                _scanner.Close();
                this.Scan -= OnScan;
                _scanner = null;
            }

            if (!isDeleted)
            {
                _parent.Refresh();
            }

            _parent.CloseProcDlg();

            if (isDeleted)
            {
                _model.PCTRModel.CloseContinueDlg();
            }
        }
        public void EnableDisable()
        {
            PageEnd.EnableDisable();
        }
        /// <summary>
        /// Returning true consumes the hardware back key; Exit does the closing and notifies the
        /// parent.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            Exit();
            return true;
        }
        #endregion


    }
}
