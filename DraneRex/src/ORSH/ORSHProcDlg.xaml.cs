/*
 * Runs one ORSH job as a set of tabs (scan, log, spec, end and an optional PK tab) that all share
 * one ORSHProcModel built here and handed to each page. Barcodes from the scanner arrive through
 * the Scan event in OnScan and are routed by the current tab: a search in spec or log after a
 * Yes/No prompt, otherwise the scan page. The scan page's lookup answers through OnGetBCData,
 * which either shows the PK tab or fills the scan page. The PK tab sits at index 2 while MainModel
 * reports persisted PK data for the job and is removed otherwise. Exit releases the scanner and
 * hands control back to the owning ORSHContinueDlg.
 */
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using DraneRex.Core;
using DraneRex.Controls;
using DraneRex.Scanner;
using DraneRex.Dialogs;


namespace DraneRex.ORSH
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ORSHProcDlg : TabbedPage, IInputQuantityDlg
    {
        /// <summary>
        /// Owner dialog: on exit it is refreshed unless the job was deleted, then asked to close
        /// this dialog.
        /// </summary>
        private ORSHContinueDlg _parent;
        private ORSHProcModel _model;
        private IScanner _scanner;

        public event EventHandler<string> Scan;

        /// <summary>
        /// While this holds a dialog, OnScan drops every incoming barcode.
        /// </summary>
        private InputQuantityDlg _inputQuantityDlg;

        private Smt_ORSHJob ProcData
        { get { return _model.ProcData; } }

        public ORSHProcPageLog LogPage
        { get { return PageLog; } }

        public ORSHProcPageSpec SpecPage
        { get { return PageSpec; } }

        public ORSHProcPageScan ScanPage
        { get { return PageScan; } }

        public PKPage PKPage
        { get { return PagePK; } }

        public bool IsNeedReloadSpec { get; set; }


        public MainModel MainModel
        { get { return _model.ORSHModel.MainModel; } }

        public ORSHProcModel ORSHProcModel
        { get { return _model; } }

        public InputQuantityDlg InputQuantityDlg
        {
            get { return _inputQuantityDlg; }
            set { _inputQuantityDlg = value; }
        }


        public ORSHProcDlg(ORSHContinueDlg parent, ORSHModel model)
        {
            _parent = parent;

            InitializeComponent();
            // Built after InitializeComponent because the model takes PageLog, which exists only
            // once the XAML is loaded.
            _model = new ORSHProcModel(model, PageLog);

            BarBackgroundColor = BaseControl.BackGroundColor;

            PageScan.SetModel(_model);
            PageLog.SetModel(_model);
            PageSpec.SetModel(_model);
            PageEnd.SetModel(_model);

            PagePK.SetData(MainModel, _model.ORSHModel.ProcData.GUID, "ORSH", OnDeletePK);

            // OnScan is attached before Scan is passed to GetScanner, so the scanner raises its
            // barcodes into this handler.
            Scan += OnScan;
            _scanner = this.MainModel.GetScanner(Scan);
            if (_scanner != null)
                _scanner.Open();

            IsNeedReloadSpec = true;

            CurrentPageChanged += OnCurrentPageChanged;

            EnableDisable();


            // The else-if gives OC documents in state 3 priority: they lose the scan and log tabs,
            // while ended jobs lose only the scan tab and get a fresh log.
            if (model.ProcData.DocType == "OC" && model.ProcData.DocState == 3)
            {
              Children.Remove(ScanPage);
              Children.Remove(LogPage);
              PagePK.DisableDelete();
            }
            else
            if (model.ProcData.IsEnded)
            {
              Children.Remove(ScanPage);
              LogPage.ReloadLog();
              PagePK.DisableDelete();
            }

            _inputQuantityDlg = null;

            // Runs after the tab removals above, so Insert(2, ...) counts only the tabs that
            // remain.
            ReloadPKPage();
        }

        private void OnCurrentPageChanged(object sender, EventArgs e)
        {
            // Leaving the scan tab with unsaved scan data asks whether to add it to the log; Yes
            // saves it and reloads the new tab, or returns to the scan tab if TryInput fails; No
            // reloads and discards the pending data.
            if ((CurrentPage != PageScan) && (_model.IsFillScanPage))
            {
                MessageBox.Show(string.Format("Добавить в журнал просканированный товар \"{0}\" ?", _model.BarCodeEBText),
                                "Внимание!",
                                MessageBoxButtons.YesNo,
                                MessageBoxIcon.Question,
                                (sndr, ev) =>
                                {
                                    if (ev == DialogResult.Yes)
                                    {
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
                // The reload happens inside the callback, so it must not run again here.
                return;
            }

            ReloadPages();
        }

        private void ReloadPages()
        {
            // Only the spec and log tabs are refreshed on a tab change; other tabs keep their
            // content.
            if (CurrentPage == PageSpec)
                PageSpec.ReloadSpec();
            else
            if (CurrentPage == PageLog)
                PageLog.ReloadLog();
        }

        public void OnScan(object sender, string e)
        {
            if (InputQuantityDlg != null)
                return;

            // The scanner is paused while the barcode is dispatched and switched back on
            // afterwards, even when the barcode is empty.
            if (_scanner != null)
                _scanner.Activate(false);

            // Strips newlines, spaces and null characters from both ends, e.g. "4601234\n\0"
            // becomes "4601234"; a null or blank result skips all dispatch.
            string barcode = SafeString.AvoidNull(e).Trim('\n', ' ', '\0');

            if (!String.IsNullOrEmpty(barcode))
            {
                string s = String.Format("Найти товар со штрихкодом {0}", barcode);
                if (CurrentPage == PageSpec)
                {
                    s += " в спецификации?";
                    MessageBox.Show(s, "Внимание!", MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                        (sndr, ev) =>
                        {
                            if (ev == DialogResult.Yes)
                                FindInSpec(barcode);
                            else if (Children.Contains(PageScan))
                                PageScan.OnScan(barcode, OnGetBCData);
                        });
                }
                else
                if (CurrentPage == PageLog)
                {
                    s += " в журнале?";
                    MessageBox.Show(s, "Внимание!", MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                        (sndr, ev) =>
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

        private void OnGetBCData(object sender, Tuple<bool, string> e)
        {
            // Item1 false discards the pending scan; Item1 true with a non-empty Item2 shows and
            // reloads the PK tab; Item1 true with an empty Item2 switches to the scan page and
            // fills it.
            if (e.Item1 == true)
            {
                if (!String.IsNullOrEmpty(e.Item2))
                {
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
            // The tab is selected before the search so the match is shown on a visible page.
            SelectedItem = PageSpec;
            PageSpec.FindInSpec(b);
        }

        private void FindInLog(string b)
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
            // Clearing _scanner makes a second Exit skip closing the scanner and detaching OnScan
            // again.
            if (_scanner != null)
            {
                _scanner.Close();
                Scan -= OnScan;
                _scanner = null;
            }

            // A deleted job is not refreshed in the parent; after this dialog closes,
            // CloseCurActiveDlg(true) is called on the model.
            if (!isDeleted)
                _parent.Refresh();

            _parent.CloseProcDlg();

            if (isDeleted)
                _model.ORSHModel.CloseCurActiveDlg(true);
        }

        protected override bool OnBackButtonPressed()
        {
            Exit();
            // Returning true means the back press is fully handled by Exit.
            return true;
        }

        public void EnableDisable()
        {
            PageLog.EnableDisable();
            PageEnd.EnableDisable();
        }

        public void ReloadPKPage()
        {
            // Keeps the PK tab at index 2 only while PK data is persisted for this job's GUID;
            // otherwise it is taken out.
            if (MainModel.IsPersistPKInProc(_model.ORSHModel.ProcData.GUID, "ORSH"))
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

        public void OnDeletePK(object obj, string pk)
        {
            // Deleting a PK can remove the last one, so the PK tab is re-checked, the spec is
            // flagged for reload and the log is refreshed.
            _model.DeletePKDB(pk);
            ReloadPKPage();

            LogPage.ParentDlg.IsNeedReloadSpec = true;
            LogPage.ReloadLog();
        }
    }
}
