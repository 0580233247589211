/*
 * Hosts the tabs of a running alcohol count and gives each of them the same ALCCProcModel, built
 * from the job's ALCCModel. Scanner reads arrive through the Scan event, which the constructor
 * wires to OnScan before it asks MainModel for a scanner. OnScan pauses the scanner and trims the
 * code. It then sends the code to the scan tab or, on the log and order tabs, offers a search
 * there instead. A tab change reloads only the tab now shown, and Exit releases the scanner and
 * hands control back to the continue dialog that opened this screen.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using DraneRex.Controls;
using DraneRex.Core;
using DraneRex.Dialogs;
using DraneRex.Scanner;

namespace DraneRex.ALCC
{
    /// <summary>
    /// Tabbed job screen of the alcohol count: the scan tab, the log, the alcohol codes, the supplier order
    /// (only when counting by one) and the end; routes the scanner's reads to the scan, log or order tab.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ALCCProcDlg : TabbedPage
    {
        /// <summary>
        /// The continue dialog that opened this screen; on exit it is refreshed and asked to close
        /// this screen.
        /// </summary>
        ALCCContinueDlg _parent;
        ALCCProcModel _model;
        /// <summary>
        /// Null when MainModel provides no scanner; every use checks for that.
        /// </summary>
        IScanner _scanner;

        public ALCCProcPageLog LogPage { get { return PageLog; } }
        public ALCCProcPageScan ScanPage { get { return PageScan; } }
        public ALCCProcPageOR ORPage { get { return PageOR; } }

        /// <summary>The log and the alcohol codes are read again when shown (set while the log may have changed).</summary>
        public bool IsNeedReloadSpec { get; set; }
        /// <summary>The order lines are read again when shown.</summary>
        public bool IsNeedReloadSpecOR { get; set; }

        public MainModel MainModel { get { return _model.MainModel; } }

        public event EventHandler<string> Scan;

        public ALCCProcDlg(ALCCContinueDlg parent, ALCCModel model)
        {
            _parent = parent;

            InitializeComponent();

            _model = new ALCCProcModel(model);

            BarBackgroundColor = BaseControl.BackGroundColor;

            PageScan.SetModel(_model);
            PageLog.SetModel(_model);
            PageSpec.SetModel(_model);
            PageOR.SetModel(_model);
            PageEnd.SetModel(_model);

            // Without a supplier order the order tab is removed, so it never becomes current and
            // no read is routed to it.
            if (!model.ProcData.IsByOR)
                Children.Remove(PageOR);

            Scan += OnScan;
            // Scan is subscribed first because GetScanner receives the event's current delegate;
            // without the subscription it would get no handler.
            _scanner = MainModel.GetScanner(Scan);
            if (_scanner != null) _scanner.Open();

            IsNeedReloadSpec = true;
            IsNeedReloadSpecOR = true;

            CurrentPageChanged += OnCurrentPageChanged;

            EnableDisable();

            // A finished job takes no more scans.
            if (model.ProcData.IsEnded)
            {
                // A finished job opens on its log, and with the scan tab gone OnScanCount ignores
                // every later read.
                Children.Remove(ScanPage);
                LogPage.ReloadLog();
            }
        }

        private void OnCurrentPageChanged(object sender, EventArgs e)
        {
            // Leaving the scan tab with a mark not yet logged asks whether to log it.
            if (CurrentPage != PageScan && PageScan.IsPending)
            {
                MessageBox.Show($"Добавить в журнал просканированную марку \"{_model.BCData.Data.CodePDF417}\" ?", "Внимание!",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question, (sndr, ev) =>
                    {
                        if (ev == DialogResult.Yes)
                            PageScan.TryInput((s, ok) => ReloadPages());
                        else
                        {
                            _model.BCData.Empty();
                            PageScan.ShowData();
                            ReloadPages();
                        }
                    });
            }
            else
                ReloadPages();
        }

        public void ReloadPages()
        {
            // Only the tab on screen is read again; the other tabs reload when they are shown.
            if (CurrentPage == PageSpec)
                PageSpec.ReloadSpec();
            else if (CurrentPage == PageLog)
                PageLog.ReloadLog();
            else if (CurrentPage == PageOR)
                PageOR.ReloadSpecOR();
        }

        public void OnScan(object sender, string e)
        {
            // The scanner stays off while a read is handled and is turned back on at the end.
            if (_scanner != null) _scanner.Activate(false);

            // A code that is empty after trimming newlines, spaces and NUL characters is dropped.
            var barcode = SafeString.AvoidNull(e).Trim(new[] { '\n', ' ', '\0' });
            if (!String.IsNullOrEmpty(barcode))
            {
                // On the log and order tabs a scan can be a search instead of a count.
                if (CurrentPage == PageLog || CurrentPage == PageOR)
                {
                    bool isLog = CurrentPage == PageLog;
                    MessageBox.Show(String.Format("Найти товар с кодом {0} {1}?", barcode, isLog ? "в журнале" : "в заказе"), "Внимание!",
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question, (sndr, ev) =>
                        {
                            // Declining the search counts the code as a scan instead; a search in
                            // the log also passes the code's barcode type.
                            if (ev != DialogResult.Yes)
                                OnScanCount(barcode);
                            else if (isLog)
                                PageLog.FindInLog(barcode, _model.ClassifyBarcode(barcode));
                            else
                                PageOR.FindInSpec(barcode);
                        });
                }
                else
                    OnScanCount(barcode);
            }

            if (_scanner != null) _scanner.Activate(true);
        }

        void OnScanCount(string barcode)
        {
            // Switching to the scan tab before passing the code lets the read show there; on a
            // finished job the tab is gone and the read is ignored.
            if (Children.Contains(PageScan))
            {
                CurrentPage = PageScan;
                PageScan.OnScan(barcode, false);
            }
        }

        public void Exit()
        {
            Exit(false);
        }

        public void Exit(bool isDeleted)
        {
            if (_scanner != null)
            {
                // The scanner is set to null after it is unsubscribed, so a second Exit skips the
                // close.
                _scanner.Close();
                Scan -= OnScan;
                _scanner = null;
            }

            // A deleted job gets no refresh, and its continue dialog is closed through the model
            // after this screen closes.
            if (!isDeleted)
                _parent.Refresh();
            _parent.CloseProcDlg();

            if (isDeleted)
                _model.ALCCModel.CloseContinueDlg();
        }

        public void EnableDisable()
        {
            PageLog.EnableDisable();
            PageEnd.EnableDisable();
        }

        protected override bool OnBackButtonPressed()
        {
            Exit();
            return true;
        }
    }
}
