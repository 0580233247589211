/*
 * Runs one job as a tabbed dialog with scan, log and end tabs, all bound through SetModel to a
 * single RALLEMEXProcModel that the constructor creates. The constructor subscribes OnScan to Scan
 * and opens the scanner. For an already ended job, it then drops the scan tab and closes the
 * scanner again. Each barcode goes either to a log search or to the scan page, and the scan page's
 * callback brings its tab forward. Exit releases the scanner and then closes this dialog through
 * the parent.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using static DraneRex.Core.SafeString;
using DraneRex.Dialogs;
using DraneRex.Scanner;

namespace DraneRex.RALLEMEX
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RALLEMEXProcDlg : TabbedPage
    {
        /// <summary>
        /// Parent dialog that Exit asks to refresh and to close this dialog.
        /// </summary>
        RALLEMEXContinueDlg _parent;
        RALLEMEXProcModel _model;
        public RALLEMEXProcPageLog LogPage { get { return PageLog; } }
        public RALLEMEXProcPageScan ScanPage { get { return PageScan; } }
        public RALLEMEXProcPageEnd EndPage { get { return PageEnd; } }

        /// <summary>
        /// Null when the main model returns no scanner, once the job is found ended, and after
        /// Exit, so every use is null-checked.
        /// </summary>
        private IScanner _scanner;

        public MainModel MainModel { get { return _model.RALLEMEXModel.MainModel; } }
        
        public RALLEMEXProcDlg(RALLEMEXContinueDlg parent, RALLEMEXModel model)
        {
            _parent = parent;
            InitializeComponent();
            // The model receives PageLog, so InitializeComponent must run first or a null page
            // would be passed.
            _model = new RALLEMEXProcModel(model, PageLog);
            this.BarBackgroundColor = Controls.BaseControl.BackGroundColor;

            this.PageScan.SetModel(_model); ;
            this.PageLog.SetModel(_model);
            this.PageEnd.SetModel(_model);

            this.Scan += OnScan;
            // OnScan is subscribed first, so the Scan delegate handed to GetScanner already
            // contains the handler.
            _scanner = this.MainModel.GetScanner(Scan);
            if (_scanner != null)
                _scanner.Open();
            CurrentPageChanged += OnCurrentPageChanged;


            // Button visibility on the End tab is set from the job state before any tab is shown.
            EnableDisable();
            // An ended job cannot be scanned further, so the scanner is closed again; the log is
            // loaded at once because the Log tab may now be the first visible page.
            if (model.ProcData.IsEnded)
            {
                Children.Remove(ScanPage);
                if (_scanner != null)
                {
                    _scanner.Close();
                    Scan -= OnScan;
                    _scanner = null;
                }
                LogPage.ReloadLog();
            }
            Dialogs.PROCPrinterModel.GetLabelData(this.MainModel, _model.RALLEMEXModel.BO);

        }

        /// <summary>
        /// Moving to the Log tab reloads the log, and moving to the End tab recomputes the totals,
        /// so both reflect scans made on other tabs.
        /// </summary>
        private void OnCurrentPageChanged(object sender, EventArgs e)
        {
            if (CurrentPage == PageLog)
                ReloadPages();
            else if (CurrentPage == EndPage)
                EndPage.FIllData();

        }

        public void ReloadPages()
        {
            if (CurrentPage == PageLog)
                PageLog.ReloadLog();
        }

        public event EventHandler<string> Scan;
        /// <summary>
        /// The scanner is deactivated while a barcode is handled and reactivated at the end, even
        /// when the barcode is empty.
        /// </summary>
        public void OnScan(object sender, string e)
        {
            if (_scanner != null)
                _scanner.Activate(false);
            System.Threading.Thread.Sleep(500);
            // Newlines, spaces and NUL characters are stripped from both ends, so "4601234\n"
            // becomes "4601234". A value that is empty after trimming is not looked up.
            string barcode = AvoidNull(e).Trim(new char[] { '\n', ' ', '\0' });
            if (!string.IsNullOrEmpty(barcode))
            {
                string s = string.Format("Найти товар со штрихкодом {0}", barcode);

                // On the Log tab the user is asked whether to search the log, and answering No
                // still sends the barcode to the scan page. On any other tab the barcode goes
                // straight to the scan page.
                if (CurrentPage == PageLog)
                {
                    s += " в журнале?";
                    MessageBox.Show(s, "Внимание!", MessageBoxButtons.YesNo, MessageBoxIcon.Question, (sndr, ev) =>
                        {
                            if (ev == DialogResult.Yes)
                                this.FindInLog(barcode);
                            else
                                this.PageScan.OnScan(barcode, OnGetBCData);

                        });
                }
                else
                    this.PageScan.OnScan(barcode, OnGetBCData);
            }
            if (_scanner != null)
                _scanner.Activate(true);

        }


        /// <summary>
        /// Completion callback passed to PageScan.OnScan. Its bool result is ignored, so the scan
        /// tab is always shown and refilled.
        /// </summary>
        private void OnGetBCData(object sender, bool e)
        {
            this.FillScanned();
        }


        /// <summary>
        /// Only selects the Log tab.
        /// </summary>
        private void FindInLog(string b)
        {
            SelectedItem = this.PageLog;
        }

        /// <summary>
        /// Заполняяет отсканированными данными контрола
        /// </summary>
        private void FillScanned()
        {
            SelectedItem = this.PageScan;
            PageScan.FIllData();

        }

        public bool IsWeight(string barcode)
        {
            return this.MainModel.IsWeight(barcode);
        }


        /// <summary>
        /// обрабатывает нажатие системной кнопки Назад
        /// </summary>
        public void Exit()
        {
            Exit(false);
        }
        /// <summary>
        /// The scanner is released before the dialog closes. The parent is refreshed only when the
        /// job still exists. After a deletion, the continue dialog is closed as well.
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
            {
                _model.RALLEMEXModel.CloseContinueDlg();
            }
        }

        public void EnableDisable()
        {
            PageEnd.EnableDisable();
        }

        /// <summary>
        /// Returning true consumes the back press so that closing always goes through Exit.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            Exit();
            return true;
        }
    }
}
