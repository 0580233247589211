/*
 * Runs one inventory job as a set of tabs: scan, log, specification, end and an optional PK tab.
 * All of them share one INVTProcModel built in the constructor. Scanner callbacks enter OnScan. On
 * the spec or log tab, a barcode either starts a search there or is passed to the scan page; on
 * other tabs it goes straight to the scan page. The PK tab is inserted at index 2 or removed
 * depending on whether the job has PKs or a scan produced one. Exit closes the scanner and returns
 * control to the parent continue dialog, which is also closed when the job was deleted.
 */
using DraneRex.Dialogs;
using DraneRex.Scanner;
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraneRex.INVT
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class INVTProcDlg : TabbedPage, IInputQuantityDlg
    {
        /// <summary>
        /// Parent continue dialog; Exit refreshes it (unless the job was deleted) and always asks
        /// it to close this dialog.
        /// </summary>
        INVTContinueDlg _parent = null;
        /// <summary>
        /// Created once in the constructor and handed to every child page via SetModel, so a flag
        /// such as IsFillScanPage set by one page is seen by this dialog and the others.
        /// </summary>
        INVTProcModel _model = null;
        public INVTProcPageLog LogPage { get { return this.PageLog; } }
        public INVTProcPageScan ScanPage { get { return this.PageScan; } }

        // Загружаем данных спецификации при входе на страницу
        public bool IsNeedReloadSpec { get; set; }

        /// <summary>
        /// Reaches through _model, so it is usable only after the constructor has created the
        /// model.
        /// </summary>
        public MainModel MainModel { get { return _model.INVTModel.MainModel; } }
        public PKPage PKPage { get { return this.PagePK; } }

        // Сделали сканирующую диалогвую форму как член класса чтобы 
        // в любой момент знать выполнилась ли работа с ней или еще нет.
        InputQuantityDlg _inputQuantityDlg = null;
        /// <summary>
        /// Non-null while a quantity dialog is open; OnScan drops every scan while it is set.
        /// </summary>
        public InputQuantityDlg InputQuantityDlg { get => _inputQuantityDlg; set => _inputQuantityDlg = value; }

        private IScanner _scanner;
        public event EventHandler<string> Scan;
        public INVTProcDlg(INVTContinueDlg parent, INVTModel model)
        {
            _parent = parent;
            InitializeComponent();
            // Must come after InitializeComponent, because PageLog and the other named pages are
            // created by the XAML initialisation.
            _model = new INVTProcModel(model, PageLog);

            BarBackgroundColor = DraneRex.Controls.BaseControl.BackGroundColor;
            PageScan.SetModel(_model);
            PageLog.SetModel(_model);
            PageSpec.SetModel(_model);
            PageEnd.SetModel(_model);
            
            // The job id and "INVT" scope the PK data to this job; OnDeletePK is the callback the
            // PK page calls on delete.
            PagePK.SetData(MainModel, _model.INVTModel.ProcData.JobID.ToString(), "INVT", OnDeletePK);

            // OnScan is attached before the event is given to GetScanner, so the scanner has a
            // subscriber as soon as it opens.
            Scan += new EventHandler<string>(OnScan);
            _scanner = MainModel.GetScanner(Scan);
            // GetScanner can return null; every later scanner use is guarded, so the dialog then
            // works without scanning.
            if (_scanner != null) { _scanner.Open(); }

            IsNeedReloadSpec = true;

            // Обработка события выбора закладки
            CurrentPageChanged += OnCurrentPageChanged;

            // Активируем и деактивируем необходимые кнопки, поля
            EnableDisable();

            // A finished job loses its scan tab, so later code tests Children.Contains(PageScan)
            // before sending barcodes there.
            if (model.ProcData.IsEnded)
            {
                Children.Remove(ScanPage);
                LogPage.ReloadLog();
                PagePK.DisableDelete();
            }

            _inputQuantityDlg = null;

            // Устанавливаем видимость страницы унп.
            ReloadPKPage();
        }
        private void OnCurrentPageChanged(object sender, EventArgs e)
        {
            // Leaving the scan tab with unsaved scan data asks first. Yes saves through TryInput
            // and returns to the scan tab if that fails. No clears the fill flag and refreshes the
            // scan page's items.
            if ((CurrentPage != PageScan) && _model.IsFillScanPage)
            {
                MessageBox.Show($"Добавить в журнал просканированный товар \"{_model.BarCodeEBText}\" ?", "Внимание!", MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                (sndr, ev) =>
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

        // Обработка переходя между страницами
        public void ReloadPages()
        {
            // Only the spec and log tabs are refreshed on a tab change; the other tabs keep their
            // state.
            if (CurrentPage == PageSpec)
            {
                PageSpec.ReloadSpec();
            }
            else if (CurrentPage == PageLog)
            {
                PageLog.ReloadLog();
            }
        }

        public void OnScan(object sender, string e)
        {
            if (InputQuantityDlg != null)
            {
                return;
            };
            // The scanner is deactivated while the barcode is handled and reactivated at the end,
            // on every path, including an empty barcode.
            _scanner?.Activate(false);

            System.Threading.Thread.Sleep(500);
            // Подготавливаем ШК к нормальному виду
            // Преобразование будем проводить только лишь для штрихкодов формата EAN8 и EAN13
            // Для всех остальных вносимые данные трогать не будем 
            string barcode = DraneRex.Core.SafeString.AvoidNull(e).Trim(new char[] { '\n', ' ', '\0' });
            decimal? price = null;
            int? weigth;
            barcode = DraneRex.Scanner.BarcodeRecognizer.IsBarcodeWithPrice(barcode, out price, out weigth);
            
            // An empty recognised barcode skips all handling.
            if (!string.IsNullOrEmpty(barcode))
            {
                string media = $"Найти товар со штрихкодом {barcode}";
                // On the spec or log tab, Yes searches that tab and No treats the barcode as a new
                // scan, but only if the scan tab still exists.
                if (this.CurrentPage == PageSpec)
                {
                    media += $" в спецификации?";
                    MessageBox.Show(media, "Внимание!", MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                    (sndr, ev) =>
                    {
                        if (ev == DialogResult.Yes)
                        {
                            FindInSpec(barcode);
                        }
                        else if (Children.Contains(PageScan))
                        {
                            PageScan.OnScan(barcode, OnGetBCData);
                        }
                    });
                }
                else if (this.CurrentPage == PageLog)
                {
                    media += $" в журнале?";
                    MessageBox.Show(media, "Внимание!", MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                    (sndr, ev) =>
                    {
                        if (ev == DialogResult.Yes)
                        {
                            FindInLog(barcode);
                        }
                        else if (Children.Contains(PageScan))
                        {
                            PageScan.OnScan(barcode, OnGetBCData);
                        }
                    });
                }
                else if (Children.Contains(PageScan))
                {
                    PageScan.OnScan(barcode, OnGetBCData);
                }
            }
            _scanner?.Activate(true);
        }

        private void OnGetBCData(object sender, Tuple<bool, string> e)
        {
            // Получили штрихкод, отображаем вкладку УП и считаем кол-во УП
            if (e.Item1)
            {
                // Item1 false clears the fill flag. Item1 true with a non-empty Item2 shows and
                // reloads the PK tab. Item1 true with an empty Item2 switches to the scan tab and
                // fills its data.
                if (!string.IsNullOrEmpty(e.Item2))
                {
                    // если непустой штрихкод, показываем PKPage
                    if (!Children.Contains(this.PKPage))
                    {
                        // Index 2 must match the slot used in ReloadPKPage, so that both paths
                        // place the PK tab in the same position.
                        Children.Insert(2, this.PKPage);
                    }
                    this.PKPage.ReloadData();
                    _model.IsFillScanPage = false;
                    PageScan.ShowHideItems();
                }
                else
                {
                    FillScanned();
                }
            }

            // Станица скрыта, сбрасываем флаг PageScan.IsFillScanPage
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
        /// Setting _scanner to null makes a second Exit skip the close and unsubscribe. The parent
        /// is refreshed only for a job that still exists, and with isDeleted the continue dialog is
        /// closed through INVTModel as well.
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
                _model.INVTModel.CloseContinueDlg();
            }
         }

        // Активируем и деактивируем необходимые кнопки и страницы
        public void EnableDisable()
        {
            PageLog.EnableDisable();
            PageEnd.EnableDisable();
        }

        /// <summary>
        /// Returning true stops the default back navigation, so closing goes only through Exit.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            Exit();

            return true;
        }

        public void OnDeletePK(object obj, string pk)
        {
            // After the database delete, the PK tab is refreshed or removed, the spec is marked
            // for reload, and the log is reloaded with IsReloadLog set.
            _model.DeletePKDB(pk);
            ReloadPKPage();
            LogPage.ParentDlg.IsNeedReloadSpec = true;
            _model.IsReloadLog = true;
            LogPage.ReloadLog();
        }

        public void ReloadPKPage()
        {
            // The PK tab is present exactly while the main model reports stored PKs for this job
            // id under "INVT".
            if (_model.INVTModel.MainModel.IsPersistPKInProc(_model.INVTModel.ProcData.JobID.ToString(), "INVT"))
            {
                if (!Children.Contains(this.PKPage))
                {
                    Children.Insert(2, this.PKPage);
                }
                this.PKPage.ReloadData();
            }
            else
            {
                if (Children.Contains(this.PKPage))
                {
                    Children.Remove(this.PKPage);
                }
            }
        }
    }
}
