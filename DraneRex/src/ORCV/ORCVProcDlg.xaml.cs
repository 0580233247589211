/*
 * Drives the receiving-process screen as a tabbed page whose scan, log, specification, PK,
 * insertion and end tabs all share one ORCVProcModel built in the constructor. Scanner input
 * arrives through the Scan event into OnScan, which, depending on the open tab, offers a search in
 * the specification or log or hands the barcode to the scan tab; its OnGetBCData callback then
 * either shows the PK tab or fills the scan form. Leaving the scan tab with an unsaved scan asks
 * whether to log it first. Exit releases the scanner and returns control to the parent dialog.
 */
using DraneRex.Core;
using DraneRex.Dialogs;
using DraneRex.Scanner;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraneRex.ORCV
{
    [XamlCompilationAttribute(XamlCompilationOptions.Compile)]
    public partial class ORCVProcDlg : TabbedPage, IInputQuantityDlg
    {
        private ORCVContinueDlg _parent;
        /// <summary>
        /// Stays null when MainModel supplies no scanner, and is set back to null by Exit so a
        /// second Exit does not close it again.
        /// </summary>
        private IScanner _scanner = null;

        public ORCVDocSumDlg DocSumDlg { get; set; } = null;

        /// <summary>
        /// Reads through ORCVProcModel, so it is only usable after the constructor has created that
        /// model.
        /// </summary>
        private Smt_ORCVJob ProcData { get => ORCVProcModel.ProcData; }

        public event EventHandler<string> Scan;

        public ORCVProcPageLog LogPage { get => PageLog; }
        public ORCVProcPageSpec SpecPage { get => PageSpec; }
        public ORCVProcPageScan ScanPage { get => PageScan; }        
        public PKPage PKPage { get => PagePK; }
        public ORCVProcPageIns InsertionPage { get => PageInsertion; }

        public bool IsNeedReloadSpec { get; set; }

        public MainModel MainModel { get => ORCVProcModel.ORCVModel.MainModel; }
        public ORCVProcModel ORCVProcModel { get; }

        public InputQuantityDlg InputQuantityDlg { get; set; }

        // Конструктор
        public ORCVProcDlg(ORCVContinueDlg parent, ORCVModel model)
        {
            _parent = parent;

            InitializeComponent();

            // Must come before StartDocSumDlg and the SetModel calls, because ProcData and every
            // tab read this model.
            this.ORCVProcModel = new ORCVProcModel(model, PageLog);

            BarBackgroundColor = Controls.BaseControl.BackGroundColor;

            StartDocSumDlg();

            PageScan.SetModel(this.ORCVProcModel);
            PageLog.SetModel(this.ORCVProcModel);
            PageSpec.SetModel(this.ORCVProcModel);
            PageInsertion.SetModel(this.ORCVProcModel);

            // OnDeletePK is passed as the callback, so deleting on the PK tab reloads the PK tab
            // and the log here.
            PKPage.SetData(MainModel, this.ORCVProcModel.ORCVModel.ProcData.GUID, "ORCV", OnDeletePK);

            PageEnd.SetModel(this.ORCVProcModel);

            // The handler is attached before GetScanner receives the event, so the first scan
            // already reaches OnScan.
            Scan += OnScan;
            _scanner = this.MainModel.GetScanner(Scan);
            if (_scanner != null)
                _scanner.Open();
            IsNeedReloadSpec = true;

            CurrentPageChanged += OnCurrentPageChanged;
            EnableDisable();

            // A finished document gets no scan tab, and deletion on the PK tab is turned off.
            if (model.ProcData.IsEnded)
            {
                Children.Remove(ScanPage);
                LogPage.ReloadLog();

                PKPage.DisableDelete();
            }

            InputQuantityDlg = null;
            ReloadPKPage();
        }

        private void OnCurrentPageChanged(object sender, EventArgs e)
        {
            // Only a pending scan on the scan tab triggers the question. Yes tries to save it and,
            // on failure, switches back to the scan tab. No discards the pending scan.
            if (CurrentPage != PageScan && this.ORCVProcModel.IsFillScanPage)
                MessageBox.Show($"Добавить в журнал просканированный товар \"{this.ORCVProcModel.BarCodeEBText}\" ?", "Внимание!",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                    (sndr, ev) =>
                    {
                        if (ev == DialogResult.Yes)
                        {
                            PageScan.TryInput(
                            (sndr1, result) =>
                            {
                                if (result)
                                    ReloadPages();
                                else
                                    CurrentPage = PageScan;
                            });
                        }
                        else
                        {
                            ReloadPages();
                            this.ORCVProcModel.IsFillScanPage = false;
                            PageScan.ShowHideItems();
                        }
                    });
            else
                ReloadPages();
        }

        /// <summary>
        /// Only the specification and log tabs are refreshed on a tab switch; other tabs keep their
        /// content.
        /// </summary>
        private void ReloadPages()
        {
            if (CurrentPage == PageSpec)
            {
                PageSpec.ReloadSpec();
                return;
            }
            else
            if (CurrentPage == PageLog)
                PageLog.ReloadLog();
        }

        public void OnScan(object sender, string e)
        {
            // Scans are ignored while a quantity input dialog is open, so a barcode cannot replace
            // the one being counted.
            if (InputQuantityDlg == null)
            {
                // The scanner is turned off while the barcode is handled and turned back on at the
                // end of this block.
                if (_scanner != null)
                    _scanner.Activate(false);
                // Strips newline, space and NUL characters from both ends, so " 123\n" becomes
                // "123"; an input of only these characters becomes empty and is skipped.
                string b = SafeString.AvoidNull(e).Trim('\n', ' ', '\0');
                if (!string.IsNullOrEmpty(b))
                {
                    string m = $"Найти товар со штрихкодом {b}";
                    if (CurrentPage == PageSpec)
                    {
                        m += " в спецификации?";
                        MessageBox.Show(m, "Внимание!",
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                        (sndr, ev) =>
                        {
                            // Answering No still processes the barcode as a normal scan, unless
                            // the document is ended.
                            if (ev == DialogResult.Yes)
                                FindInSpec(b);
                            else if (!ProcData.IsEnded)
                                PageScan.OnScan(b, OnGetBCData);
                        });
                    }
                    else
                    if (CurrentPage == PageLog)
                    {
                        m += " в журнале?";
                        MessageBox.Show(m, "Внимание!",
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                        (sndr, ev) =>
                        {
                            if (ev == DialogResult.Yes)
                                FindInLog(b);
                            else if (!ProcData.IsEnded)
                                PageScan.OnScan(b, OnGetBCData);
                        });
                    }
                    else if (!ProcData.IsEnded)
                        PageScan.OnScan(b, OnGetBCData);
                }
                if (_scanner != null)
                    _scanner.Activate(true);
            }
        }

        private void OnGetBCData(object sender, Tuple<bool, string> e)
        {
            // Item1 reports success. A non-empty Item2 shows and reloads the PK tab and clears the
            // scan form. An empty Item2 opens the scan tab and fills it with the scanned item.
            if (e.Item1)
            {
                if (!string.IsNullOrEmpty(e.Item2))
                {
                    if (!Children.Contains(PKPage))
                        Children.Insert(2, PKPage);
                    PKPage.ReloadData();
                    this.ORCVProcModel.IsFillScanPage = false;
                    PageScan.ShowHideItems();
                    return;
                }
                FillScanned();
            }
            else
            {
                this.ORCVProcModel.IsFillScanPage = false;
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

        /// <summary>
        /// When the document was deleted, the parent is not refreshed, and the active dialog is
        /// closed through ORCVModel after the parent has closed this one.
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
                this.ORCVProcModel.ORCVModel.CloseCurActiveDlg(true);
        }

        /// <summary>
        /// Returning true consumes the hardware back button, so leaving always runs through Exit.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            Exit();
            return true;
        }

        public void EnableDisable()
        {
            PageLog.EnableDisable();
            PageEnd.EnableDisable();
        }

        /// <summary>
        /// Opens the document-sum modal at most once. It requires a single-receipt document that is
        /// marked as changed and has not been sent (SendTime still MinValue). It also requires at
        /// least one of these: a negative sum, no supplier document ID together with an empty or
        /// null supply list, no creation date, or no supplier invoice.
        /// </summary>
        public void StartDocSumDlg()
        {
            if (!ProcData.IsMultiOR)
                if (DocSumDlg == null)
                    if (ProcData != null && ProcData.IsChangeDoc)
                    {
                        if (ProcData.SendTime == DateTime.MinValue)
                        {
                            if (ProcData.DocSum < 0 || 
                                string.IsNullOrEmpty(ProcData.DocSupplID) && (ProcData.DocsSupply == null || ProcData.DocsSupply.Count == 0) || 
                                (ProcData.DocCreateDate == DateTime.MinValue || string.IsNullOrEmpty(ProcData.SupplierInvoice)))
                            {
                                DocSumDlg = new ORCVDocSumDlg(this);
                                Navigation.PushModalAsync(DocSumDlg);
                            }
                        }
                    }
        }

        /// <summary>
        /// Clearing DocSumDlg lets StartDocSumDlg open the modal again later.
        /// </summary>
        public void CloseDocSumDlg()
        {
            if (DocSumDlg != null)
            {
                Navigation.PopModalAsync();
                DocSumDlg = null;
            }
        }

        /// <summary>
        /// The PK tab is present only while PKs are stored for this process GUID under "ORCV", and
        /// is inserted or removed so that it is never shown twice.
        /// </summary>
        public void ReloadPKPage()
        {
            if (MainModel.IsPersistPKInProc(this.ORCVProcModel.ORCVModel.ProcData.GUID, "ORCV"))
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
            ORCVProcModel.DeletePKDB(pk);
            ReloadPKPage();
            // Flags the specification for reload through the log tab's parent dialog, because
            // deleting a PK also changes the log and the specification.
            LogPage.ParentDlg.IsNeedReloadSpec = true;
            LogPage.ReloadLog();
        }

        public void RefreshInsertions()
        {
            InsertionPage.RefreshInsertions();
        }
    }
}
