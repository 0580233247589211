/*
 * Runs one IWTO job as a set of tabs (scan, log, specification, packing lists, end) that all share
 * the IWTOProcModel built in the constructor. Scanner input arrives in OnScan. On the
 * specification or log tab it first asks whether to search that tab for the barcode. Declining, or
 * scanning on any other tab, hands the barcode to the scan page unless the job is ended, and the
 * scan page reports back through OnGetBCData. Leaving the scan tab with unsaved scan data asks
 * whether to add it to the log. The packing-list tab is inserted or removed to match whether
 * packing lists exist, and Exit closes the scanner before returning control to the parent dialog.
 */
using Newtonsoft.Json;
using DraneRex.Controls;
using DraneRex.Core;
using DraneRex.Dialogs;
using DraneRex.Scanner;
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraneRex.IWTO
{
    [XamlCompilation (XamlCompilationOptions.Compile)]
    public partial class IWTOProcDlg : TabbedPage, IInputQuantityDlg
    {

        /// <summary>
        /// Receives Refresh and CloseProcDlg when this dialog exits.
        /// </summary>
        IWTOContinueDlg _parent = null;
        IWTOProcModel _model = null;
        /// <summary>
        /// Obtained from MainModel in the constructor and may be null, so every use is guarded;
        /// Exit closes it and sets it back to null.
        /// </summary>
        IScanner _scanner = null;
        InputQuantityDlg _inputQuantityDlg = null;

        //Модель даных
        Smt_IWTOJob ProcData { get { return _model.ProcData; } }

        /// <summary>
        /// Handed to MainModel.GetScanner, so the scanner's barcodes are raised through this event
        /// and reach OnScan.
        /// </summary>
        public event EventHandler<string> Scan;

        //страница спецификации
        public IWTOProcPageSpec SpecPage { get { return PageSpec; } }

        //страница журнала
        public IWTOProcPageLog LogPage { get { return PageLog; } }

        //страница сканирования
        public IWTOProcPageScan ScanPage { get { return PageScan; } }

        // страница упаковочных листов
        public PKPage PKPage { get { return PagePK; } }

        //Есть ли необходимость получить новую спецификацию с сервера
        public bool IsNeedReloadSpec { get; set; }

        //Основная страница
        public MainModel MainModel { get { return _model.IWTOModel.MainModel; } }

        // Модель страницы
        public IWTOProcModel IWTOProcModel { get { return _model; } }

        /// <summary>
        /// Set through IInputQuantityDlg; while it holds a dialog, OnScan drops every barcode
        /// without touching the scanner.
        /// </summary>
        public InputQuantityDlg InputQuantityDlg { get { return _inputQuantityDlg; } set { _inputQuantityDlg = value; } }

        public IWTOProcDlg(IWTOContinueDlg parent, IWTOModel model)
        {

            _parent = parent;
            
            // Must run first: the XAML-named pages used below, including PageLog passed to the
            // model, do not exist before it.
            InitializeComponent();

            _model = new IWTOProcModel(model, PageLog);

            BarBackgroundColor = BaseControl.BackGroundColor;
            
            PageScan.SetModel(_model);
            PageLog.SetModel(_model);
            PageSpec.SetModel(_model);
            PageEnd.SetModel(_model);
            
            //--- PK
            PagePK.SetData(this.MainModel, _model.IWTOModel.ProcData.GUID, "IWTO", OnDeletePK);

            // The handler is attached before the event is given to GetScanner, so no scan can
            // arrive without a subscriber.
            Scan += OnScan;
            _scanner = MainModel.GetScanner(Scan);
            if (_scanner != null)
            {
                _scanner.Open();
            }

            // Starts true so the end page's header button reloads the specification before opening
            // the info dialog.
            IsNeedReloadSpec = true;

            CurrentPageChanged += OnCurrentPageChanged;

            EnableDisable();

            if (model.ProcData.IsEnded)
            {
                // если отгрузка закончена, удаляем страницу просканированного товара
                // и блокируем удаление УЛ
                Children.Remove(ScanPage);
                // The log is reloaded here because no tab change has happened yet to trigger
                // ReloadPages.
                LogPage.ReloadLog();
                PagePK.DisableDelete();
            }

            _inputQuantityDlg = null;
            
            // Shows the packing-list tab only if packing lists already exist for this job's GUID.
            ReloadPKPage();
        }

        /// <summary>
        /// The dialog's callback runs with CurrentPage already set to the new tab, so ReloadPages
        /// refreshes the destination. If TryInput fails, switching back to PageScan raises this
        /// handler again, but it then takes the else branch, where ReloadPages does nothing for the
        /// scan tab. Answering No discards the pending scan by clearing IsFillScanPage.
        /// </summary>
        private void OnCurrentPageChanged(object sender, EventArgs e)
        {
            if (CurrentPage != PageScan && _model.IsFillScanPage)
            {
                MessageBox.Show(string.Format("Добавить в журнал просканированный товар \"{0}\" ?", _model.BarCodeEBText), "Внимание!",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question, (sndr, ev) =>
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
                    }
                );
            }
            else
            {
                ReloadPages();
            }
        }

        /// <summary>
        /// Only the specification and log tabs are reloaded; any other tab is left as it is.
        /// </summary>
        private void ReloadPages()
        {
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
        /// The scanner is deactivated while a barcode is handled and reactivated at the end, even
        /// when the barcode trims to empty.
        /// </summary>
        public void OnScan(object sender, string e)
        {
            if (InputQuantityDlg == null)
            {
                if (_scanner != null)
                {
                    _scanner.Activate(false);
                }

                // Strips trailing newlines, spaces and NUL characters, so "ABC\n\0" becomes "ABC";
                // a barcode made only of these characters becomes empty and is ignored.
                string barcode = SafeString.AvoidNull(e).Trim('\n', ' ', '\0');

                if (!string.IsNullOrEmpty(barcode))
                {
                    // Если сканируем на страницах спецификация, или журнал - проверяем есть ли
                    // отсканированный шх в странице, если есть - переходим на него, если нет -
                    // переход на страницу сканирвания и заполняем его данными

                    string dlgText = $"Найти товар со штрихкодом {barcode}";
                    if (CurrentPage == PageSpec)     //Спецификация
                    {
                        dlgText += " в спецификации?";
                        MessageBox.Show(dlgText, "Внимание!",
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question, (sndr, ev) =>
                        {
                            if (ev == DialogResult.Yes)
                            {
                                FindInSpec(barcode);
                            }
                            else if (!ProcData.IsEnded)
                            {
                                // Declining the search on an ended job drops the barcode, because
                                // ended jobs have no scan tab.
                                PageScan.OnScan(barcode, OnGetBCData);
                            }
                        }
                        );
                    }
                    else if (CurrentPage == PageLog)    //Журнал
                    {
                        dlgText += " в журнале?";
                        MessageBox.Show(dlgText, "Внимание!",
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question, (sndr, ev) =>
                        {
                            if (ev == DialogResult.Yes)
                            {
                                FindInLog(barcode);
                            }
                            else if (!ProcData.IsEnded)
                            {
                                PageScan.OnScan(barcode, OnGetBCData);
                            }
                        }
                        );
                    }
                    else if (!ProcData.IsEnded)       //Страница сканирования - заполняем данные
                    {
                        PageScan.OnScan(barcode, OnGetBCData);
                    }
                }
                if (_scanner != null)
                {
                    _scanner.Activate(true);
                }
            }
        }

        /// <summary>
        /// Item1 false discards the scan state. Item1 true with a non-empty Item2 makes the
        /// packing-list tab appear and reload, and clears the scan page. Item1 true with an empty
        /// Item2 switches to the scan page and fills it.
        /// </summary>
        private void OnGetBCData(object sender, Tuple<bool, string> e)
        {
            if (e.Item1)
            {
                if (!string.IsNullOrEmpty(e.Item2))
                {
                    // вставляем вторую закладку
                    if (!Children.Contains(PKPage))
                    {
                        // Same index that ReloadPKPage uses, so the tab lands in one position
                        // whichever path adds it.
                        Children.Insert(2, PKPage);
                    }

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

        // поиск в спецификации по ШК
        private void FindInSpec(string b)
        {
            SelectedItem = PageSpec;
            PageSpec.FindInSpec(b);
        }

        // поиск в журнале по ШК
        private void FindInLog(string b)
        {
            SelectedItem = PageLog;
            PageLog.FindInLogEAN(b);
        }

        // заполнить страницу сканирования даннми
        private void FillScanned()
        {
            SelectedItem = PageScan;
            PageScan.FIllData();
        }

        // Перейти на страницу сканирования
        public void ToPageScan()
        {
            CurrentPage = PageScan;
        }

        // является ли товар весовым по ШК
        public bool IsWeight(string barcode)
        {
            return MainModel.IsWeight(barcode);
        }

        // Выход из диалога
        public void Exit()
        {
            Exit(false);
        }

        // Выход из диалога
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
                _model.IWTOModel.CloseCurActiveDlg(isDeleted);
            }
        }

        // Обработка системной кнопки Назад
        protected override bool OnBackButtonPressed()
        {
            Exit();

            // Returning true consumes the back press, so leaving always goes through Exit and its
            // cleanup.
            return true;
        }

        //Управление элементами
        public void EnableDisable()
        {
            PageLog.EnableDisable();
            PageEnd.EnableDisable();
        }

        //Перезагрузить страницу УЛ
        public void ReloadPKPage()
        {
            // Re-checked against the database on each call, so the tab follows packing lists being
            // created or deleted.
            if (MainModel.IsPersistPKInProc(_model.IWTOModel.ProcData.GUID, "IWTO"))    //Pk есть
            {
                if (!Children.Contains(PKPage))
                {
                    // вставляем вторую закладку
                    Children.Insert(2, PKPage);
                }
                PKPage.ReloadData();
            }
            else          //Pk нет
            {
                if (Children.Contains(PKPage))
                {
                    // убираем закладку
                    Children.Remove(PKPage);
                }
            }
        }

        //при удалении УЛ
        public void OnDeletePK(object obj, string pk)
        {
            // Passed to the packing-list page as its delete callback. It removes the list,
            // re-evaluates the tab, marks the specification for reload and refreshes the log.
            _model.DeletePKDB(pk);
            ReloadPKPage();
            // перезагружаем спецификацию
            LogPage.ParentDlg.IsNeedReloadSpec = true;
            LogPage.ReloadLog();
        }

    }
}
