/*
 * Runs one marking scan process as a tabbed page whose scan, log, spec and end tabs all share a
 * single MARKProcModel, which is built around the XAML-created log and scan pages. Barcodes from
 * the hardware scanner arrive through the Scan event and are cleaned. From the log tab the user
 * may search the log for them; otherwise they go to the scan tab. Switching tabs reloads the newly
 * shown spec or log tab, after first offering to commit a mark still pending on the scan tab. Exit
 * closes the scanner and hands control back to the parent continue dialog.
 */
using System;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using DraneRex.Dialogs;
using DraneRex.Scanner;
using DraneRex.Core;

namespace DraneRex.MARK
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MARKProcDlg : TabbedPage, IInputQuantityDlg
    {
        #region Private

        /// <summary>
        /// Exit calls Refresh and CloseProcDlg on this dialog.
        /// </summary>
        private MARKContinueDlg _parent; //создатель диалога

        /// <summary>
        /// Created in the constructor and given to every tab, so the tabs work on the same scan
        /// buffer and log state.
        /// </summary>
        private MARKProcModel _model;

        /// <summary>
        /// Can be null when MainModel provides no scanner, so each use checks it first.
        /// </summary>
        private IScanner _scanner;

        #endregion

        public MARKProcPageLog LogPage { get => PageLog; }
        public MARKProcPageScan ScanPage { get => PageScan; }
        /// <summary>
        /// Set to true at start; AddLogRow sets it again after inserting a row so the spec is
        /// rebuilt.
        /// </summary>
        public bool IsNeedReloadSpec { get; set; }

        public MainModel MainModel
        {
            get => _model.MARKModel.MainModel;
        }

        /// <summary>
        /// Passed to MainModel.GetScanner, so scanner input is raised through this event into
        /// OnScan.
        /// </summary>
        public event EventHandler<string> Scan;

        public InputQuantityDlg InputQuantityDlg { get; set; }

        /// <summary>
        /// Конструктор диалога процесса
        /// </summary>
        /// <param name="parent"></param>
        /// <param name="model"></param>
        public MARKProcDlg(MARKContinueDlg parent, MARKModel model)
        {
            _parent = parent;

            // Must run before the model is built, because PageLog and PageScan come from the XAML.
            InitializeComponent();

            _model = new MARKProcModel(model, PageLog, PageScan);

            BarBackgroundColor = Controls.BaseControl.BackGroundColor;
            PageScan.SetModel(_model);
            PageLog.SetModel(_model);
            PageSpec.SetModel(_model);
            PageEnd.SetModel(_model);

            // Subscribed before the event is handed to the scanner, so the first scan already has
            // a handler.
            Scan += OnScan;
            _scanner = MainModel.GetScanner(Scan);
            if (_scanner != null)
            {
                _scanner.Open();
            }

            IsNeedReloadSpec = true;

            CurrentPageChanged += OnCurrentPageChanged;

            EnableDisable();

            // An ended process cannot be scanned any more, so the scan tab is removed and the log
            // is loaded now, as no tab change will trigger it.
            if (model.ProcData.IsEnded)
            {
                Children.Remove(ScanPage);
                LogPage.ReloadLog();
            }
        }

        private void OnCurrentPageChanged(object sender, EventArgs e)
        {
            // Leaving the scan tab while a mark is pending asks whether to commit it before the
            // other tab reloads.
            if (CurrentPage != PageScan && !String.IsNullOrEmpty(_model.ScanData.Current.Mark))
            {
                MessageBox.Show($"Добавить в журнал просканированную марку \"{_model.ScanData.Current.Mark}\" ?", "Внимание!",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                    (sndr, ev) =>
                    {
                        if (ev == DialogResult.Yes)
                        {
                            // Yes: the scan tab tries to write the pending entry, and then the
                            // visible tab is reloaded.
                            PageScan.TryInput();
                            ReloadPages();
                        }
                        else
                        {
                            // No: the pending scan is discarded and the scan tab display is
                            // cleared to match.
                            ReloadPages();
                            _model.ScanData.Empty();
                            PageScan.ShowData();
                        }
                    }
                );
            }
            else
                ReloadPages();
        }

        /// <summary>
        /// Метод выполняется при отображении (перерисовке) диалога
        /// </summary>
        public void ReloadPages()
        {
            // Only the spec and log tabs have data to reload; the other tabs are left as they are.
            if (CurrentPage == PageSpec)
            {
                PageSpec.ReloadSpec();
            }
            else if (CurrentPage == PageLog)
            {
                PageLog.ReloadLog();
            }
        }

        /// <summary>
        /// Обработка события сканирования штрихкода / метода отработки события сканирования
        /// </summary>
        /// <param name="e">Штрихкод</param>
        public void OnScan(object sender, string e)
        {
            // The scanner is deactivated while the code is handed on and reactivated at the end.
            if (_scanner != null)
            {
                _scanner.Activate(false); 
            }

            // Null becomes empty and surrounding newlines, spaces and NULs are stripped, so
            // "123\n" becomes "123"; an empty result is ignored.
            var barcode = SafeString.AvoidNull(e).Trim(new[] { '\n', ' ', '\0' });

            if (!string.IsNullOrEmpty(barcode))
            {
                // On the log tab the user chooses between searching the log and treating the code
                // as a normal scan.
                if (CurrentPage == PageLog)
                    MessageBox.Show($"Найти товар с кодом марки {barcode} в журнале?", "Внимание!",
                                    MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                                    (sndr, ev) =>
                                    {
                                        if (ev == DialogResult.Yes)
                                            FindInLog(barcode);
                                        else
                                            PageScan.OnScan(barcode, false);
                                    }
                    );
                else
                    PageScan.OnScan(barcode, false);
            }

            if (_scanner != null)
            {
                _scanner.Activate(true); 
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
            PageScan.ShowData();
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
        /// With isDeleted false the parent is refreshed and then closes this dialog; with true the
        /// refresh is skipped and the continue dialog is closed as well.
        /// </summary>
        public void Exit(bool isDeleted)
        {
            // Unsubscribing and nulling the field means a second Exit does not close the scanner
            // again.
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
                _model.MARKModel.CloseContinueDlg();
            }
        }

        /// <summary>
        /// Установка статуса доступности/недоступности страницы с результатом
        /// </summary>
        public void EnableDisable()
        {
            PageLog.EnableDisable();
            PageEnd.EnableDisable();
        }

        /// <summary>
        /// Returning true stops the default back navigation, so leaving always goes through Exit.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            Exit();
            return true;
        }

    }
}
