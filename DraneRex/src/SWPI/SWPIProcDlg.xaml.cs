/*
 * Runs one SWPI procedure as a set of tabs, with every tab sharing one SWPIProcModel that the
 * constructor creates and hands to each page. Scanner input arrives through the Scan event in
 * OnScan, which uses the current tab to pick a target. On the spec or log tab the user is asked
 * whether to search there; otherwise the barcode goes to the scan page, and its result comes back
 * through OnGetBCData. Switching tabs may first ask whether to save unsaved scan-page data, then
 * reloads the spec or log tab. The component tab is inserted at index 2 or removed, depending on
 * MainModel.IsPersistPKInProc for the procedure GUID.
 */
using DraneRex.Controls;
using DraneRex.Core;
using DraneRex.Dialogs;
using DraneRex.Scanner;
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraneRex.SWPI
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SWPIProcDlg : TabbedPage, IInputQuantityDlg
    {
        /// <summary>
        /// The dialog that opened this page. Exit refreshes it (except when the procedure was
        /// deleted) and then asks it to close this dialog.
        /// </summary>
        private SWPIContinueDlg _parent;
        /// <summary>
        /// The single model shared by the scan, log, spec and end pages through SetModel, so
        /// scan-page state such as IsFillScanPage is seen by every tab.
        /// </summary>
        private SWPIProcModel _model;
        /// <summary>
        /// Stays null when MainModel.GetScanner returns no scanner, so every use is null-checked.
        /// Exit sets it back to null, so a second Exit does not close it again.
        /// </summary>
        private IScanner _scanner;
        /// <summary>
        /// dlg для ручного ввода кол-ва по штрихкоду
        /// </summary>
        private InputQuantityDlg _inputQuantityDlg;

        /// <summary>
        /// Данные процедуры сборки
        /// </summary>
        private Smt_SWPIJob ProcData { get { return _model.ProcData; } }

        /// <summary>
        /// событие - когда сканнер вернул значение
        /// </summary>
        public event EventHandler<string> Scan;

        public SWPIProcPageLog LogPage
        {
            get { return PageLog; }
        }

        public SWPIProcPageSpec SpecPage
        {
            get { return PageSpec; }
        }

        public SWPIProcPageScan ScanPage
        {
            get { return PageScan;  }
        }

        public PKPage PKPage
        {
            get { return PagePK; }
        }

        /// <summary>
        /// Set to true at construction and again after a component is deleted through OnDeletePK.
        /// </summary>
        public bool IsNeedReloadSpec
        {
            get; set;
        }

        public MainModel MainModel
        {
            get
            {
                return _model.SWPIModel.MainModel;
            }
        }
        /// <summary>
        /// Модель процедуры
        /// </summary>
        public SWPIProcModel SWPIProcModel
        {
            get { return _model; }
        }

        /// <summary>
        /// While this holds a dialog, OnScan ignores every scan, so barcodes are not processed
        /// behind an open quantity-input dialog.
        /// </summary>
        public InputQuantityDlg InputQuantityDlg
        {
            get
            {
                return _inputQuantityDlg;
            }
            set
            {
                _inputQuantityDlg = value;
            }
        }

        /// <summary>
        /// контруктор
        /// </summary>
        /// <param name="parent">диалог, из которого открыта страница</param>
        /// <param name="model">модель, из которой открыта страница</param>
        public SWPIProcDlg(SWPIContinueDlg parent, SWPIModel model)
        {
            _parent = parent;
            // Must run before anything else that touches the pages, because PageLog, PageScan and
            // the other tab fields are created here.
            this.InitializeComponent();

            // The model receives the log page directly, so it can write to the journal without
            // going through this dialog.
            _model = new SWPIProcModel(model, PageLog);
            this.BarBackgroundColor = BaseControl.BackGroundColor;

            PageScan.SetModel(this._model);
            PageLog.SetModel(this._model);
            PageSpec.SetModel(this._model);
            PageEnd.SetModel(this._model);

            // The component page is keyed by the procedure GUID and the "SWPI" type, and gets
            // OnDeletePK as its delete callback.
            PagePK.SetData(MainModel, _model.SWPIModel.ProcData.GUID, "SWPI", this.OnDeletePK);

            // Scan is a field-like event, so the GetScanner call below receives the delegate it
            // holds at that moment. Subscribing first makes sure that delegate includes OnScan.
            this.Scan += this.OnScan;

            // Сканер
            _scanner = MainModel.GetScanner(Scan);
            if (_scanner != null)
            {
                _scanner.Open();
            }

            // Starts true so the spec is loaded the first time it is shown.
            IsNeedReloadSpec = true;

            //табулатор
            this.CurrentPageChanged += OnCurrentPageChanged;

            //управление доступностью управления
            EnableDisable();

            //Если процедура уже завершена
            if (model.ProcData.IsEnded)
            {
                //Закрываем табулатор сканирования мест
                this.Children.Remove(this.ScanPage);
                // For an ended procedure the scan tab is removed, the log is shown at once, and
                // component deletion is disabled. Scans are then only used for searching.
                this.LogPage.ReloadLog();
                this.PagePK.DisableDelete();
            }
			
            // Starts null, meaning scans are processed normally.
            _inputQuantityDlg = null;

            // Decides whether the component tab is present for the procedure's current state.
            ReloadPKPage();
        }

        /// <summary>
        /// Изменилась страница
        /// Перезагрузка спецификации или журнала
        /// </summary>
        /// <param name="sender">отправитель</param>
        /// <param name="e">параметры</param>
        private void OnCurrentPageChanged(object sender, EventArgs e)
        {
            // Если страница не "Отсканировать место" и в ее анкетных данных есть не введенная 
            // информация, то выводим вопрос - в журнал или нет?
            if ((this.CurrentPage != this.PageScan) && (_model.IsFillScanPage))
            {

                // The answer arrives in a callback, and the method returns right after showing the
                // question. Reloading therefore happens only once the user has answered.
                MessageBox.Show(string.Format("Добавить в журнал просканированный товар \"{0}\" ?", _model.BarCodeEBText),
                        "Внимание!", MessageBoxButtons.YesNo, MessageBoxIcon.Question, 
                        (sndr, ev) =>
                        {
                            if (ev == DialogResult.Yes)
                            {
                                // If the input cannot be saved, the user is sent back to the scan
                                // tab. That fires this handler again, but the condition is then
                                // false and ReloadPages does nothing for the scan tab.
                                if (!PageScan.TryInput())
                                {
                                    this.CurrentPage = PageScan;
                                }
                                else
                                {
                                    ReloadPages();
                                }
                            }
                            else
                            {
                                // "No" discards the pending scan data: the flag is cleared and the
                                // scan page hides its filled items.
                                ReloadPages();

                                _model.IsFillScanPage = false;

                                PageScan.ShowHideItems();
                            }
                        }
                    );

                return;
            }

            ReloadPages();
        }

        /// <summary>
        /// Перезагружаем страницу спецификации и журнала
        /// </summary>
        private void ReloadPages()
        {
            // Only the spec and log tabs reload; every other tab is left as it is.
            if (this.CurrentPage == this.PageSpec)
            {
                PageSpec.ReloadSpec();
            }
            else if (this.CurrentPage == this.PageLog)
            {
                PageLog.ReloadLog();
            }
        }

        /// <summary>
        /// сработал сканнер - обработчик события
        /// </summary>
        /// <param name="sender">отправитель</param>
        /// <param name="e">параметры</param>
        public void OnScan(object sender, string e)
        {
            if (InputQuantityDlg == null)
            {
                if (_scanner != null)
                {
                    // The scanner is deactivated while the barcode is dispatched and reactivated
                    // below, even when the barcode turns out to be empty.
                    _scanner.Activate(false);
                }
                // Leading and trailing newlines, spaces and NUL characters are removed, so
                // "123\n\0" becomes "123". A value that is only such characters is dropped by the
                // check below.
                var barcode = SafeString.AvoidNull(e).Trim('\n', ' ', '\0');

                if (!String.IsNullOrEmpty(barcode))
                {
                    string question = String.Format("Найти товар со штрихкодом (маркой) {0}", barcode);

                    //Если мы в спецификации
                    if (this.CurrentPage == this.PageSpec)
                    {
                        // On the spec tab, "Yes" searches the spec. "No" passes the barcode to the
                        // scan page, but only while the procedure is not ended.
                        question += " в спецификации?";

                        MessageBox.Show(question, "Внимание!", MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                            (sndr, ev) =>
                            {
                                if (ev == DialogResult.Yes)
                                {
                                    this.FindInSpec(barcode);
                                }
                                else if (!_model.SWPIModel.ProcData.IsEnded)
                                {
                                    this.PageScan.OnScan(barcode, OnGetBCData);
                                }
                            }
                        );
                    }
                    else if (this.CurrentPage == this.PageLog) //В журнале
                    {
                        // Same choice on the log tab: "Yes" searches the journal, and "No" falls
                        // back to the scan page for an open procedure.
                        question += " в журнале?";

                        MessageBox.Show(question, "Внимание!", MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                            (sndr, ev) =>
                            {
                                if (ev == DialogResult.Yes)
                                {
                                    this.FindInLog(barcode);
                                }
                                else if (!_model.SWPIModel.ProcData.IsEnded)
                                {
                                    this.PageScan.OnScan(barcode, OnGetBCData);
                                }
                            }
                        );

                    }
                    else if (!_model.SWPIModel.ProcData.IsEnded)
                    {
                        // On any other tab the barcode goes straight to the scan page, unless the
                        // procedure is ended; in that case it is ignored.
                        this.PageScan.OnScan(barcode, OnGetBCData);
                    }
                }
                if (_scanner != null)
                {
                    _scanner.Activate(true);
                }
            }
        }

        /// <summary>
        /// Событие - Когда обработан результат сканирования
        /// </summary>
        /// <param name="sender">отправитель</param>
        /// <param name="e">параметры</param>
        private void OnGetBCData(object sender, Tuple<bool, string> e)
        {
            // Item1 false clears the fill flag. Item1 true with a non-empty Item2 shows and
            // reloads the component tab. Item1 true with an empty Item2 moves the filled scan data
            // into the journal.
            if (e.Item1)
            {
                //если полное сканирование и есть Pk
                if (!string.IsNullOrEmpty(e.Item2))
                {
                    if (!this.Children.Contains(this.PKPage))
                    {
                        // Index 2 is the component tab's fixed position, the same one ReloadPKPage
                        // uses.
                        this.Children.Insert(2, this.PKPage);
                    }
                    this.PKPage.ReloadData();

                    _model.IsFillScanPage = false;

                    PageScan.ShowHideItems();
                }
                else // Иначе если просто заполнилась страница - перенос в журнал
                {
                    this.FillScanned();
                }
            }
            else
            {
                _model.IsFillScanPage = false;

                PageScan.ShowHideItems();
            }
        }

        /// <summary>
        /// Надйти по штрихкоду в спецификации
        /// </summary>
        /// <param name="b">штрихкод</param>
        private void FindInSpec(string b)
        {
            // Switches to the spec tab first, so the search result is shown where the user can see
            // it.
            this.SelectedItem = PageSpec;

            this.PageSpec.FindInSpec(b);
        }

        /// <summary>
        /// Найти по штрихкоду в журнале
        /// Невалидный штрихкод - выйти
        /// Марка - поиск по марке, иначе поиск по ЕАН
        /// </summary>
        /// <param name="b">штрихкод</param>
        private void FindInLog(string b)
        {
			bool isMark;
			bool isEan;
			string eanKod;
			decimal Factor;
			SMBarcodeType bt;

			// Only isMark is used to choose the search. For an invalid barcode nothing happens,
			// and the tab does not change.
			if (!_model.IsValidBarcode(b, out isMark, out isEan, out eanKod, out Factor, out bt))
            {
                return;
            }

            if (isMark)
            {
                this.PageLog.FindInLogMark(b);
            }
            else
            {
                this.PageLog.FindInLogEAN(b);
            }
            this.SelectedItem = PageLog;
        }

        /// <summary>
        /// Закончены манипуляции на табулаторе сканирования - считается, что
        /// введена одна запись - заносим данные
        /// </summary>
        private void FillScanned()
        {
            // Selects the scan tab before saving, so its data is stored from the page that holds
            // it.
            this.SelectedItem = PageScan;

            this.PageScan.FIllData();
        }

        /// <summary>
        /// Перейти к странице сканирования
        /// </summary>
        public void ToPageScan()
        {
            this.CurrentPage = PageScan;
        }

        /// <summary>
        /// По переданному штрихкоду определить - это весовой товар или нет
        /// </summary>
        /// <param name="barcode">штрихкод</param>
        /// <returns></returns>
        public bool IsWeight(string barcode)
        {
            return MainModel.IsWeight(barcode);
        }

        /// <summary>
        /// Выход с табулатора
        /// </summary>
        public void Exit()
        {
            Exit(false);
        }

        /// <summary>
        /// Выход с табулатора
        /// </summary>
        public void Exit(bool isDeleted)
        {
            if (_scanner != null)
            {
                // The handler is detached together with closing the scanner, so no further scans
                // reach this dialog.
                _scanner.Close();
                this.Scan -= this.OnScan;
                _scanner = null;
            }

            if (!isDeleted)
            {
                // For a deleted procedure the parent is not refreshed. After this dialog is
                // closed, the current active dialog of the SWPI model is closed as well.
                _parent.Refresh();
            }

            _parent.CloseProcDlg();

            if (isDeleted)
            {
                _model.SWPIModel.CloseCurActiveDlg(true);
            }
        }

        /// <summary>
        /// Кнопка "Назад" на устройстве
        /// </summary>
        /// <returns></returns>
        protected override bool OnBackButtonPressed()
        {
            // Returning true consumes the back press, so the only way out is Exit, which releases
            // the scanner.
            Exit();
            return true;
        }

        /// <summary>
        /// Управление доступностью управления
        /// </summary>
        public void EnableDisable()
        {
            // Only the log and end pages get their enabled state updated; the other tabs are not
            // touched.
            PageLog.EnableDisable();
            PageEnd.EnableDisable();
        }

        /// <summary>
        /// Обновить данные на странице комплектующих
        /// </summary>
        public void ReloadPKPage()
        {
            // The component tab is inserted if missing and reloaded when the procedure has
            // components; otherwise it is removed.
            if (MainModel.IsPersistPKInProc(this._model.SWPIModel.ProcData.GUID, "SWPI"))
            {
                if (!this.Children.Contains(this.PKPage))
                {
                    this.Children.Insert(2, this.PKPage);
                }
                this.PKPage.ReloadData();
            }
            else
            {
                if (this.Children.Contains(this.PKPage))
                {
                    this.Children.Remove(this.PKPage);
                }
            }
        }

        /// <summary>
        /// Удалить комплектующее
        /// </summary>
        /// <param name="obj">объект, который тригернул событие</param>
        /// <param name="pk">pk строки</param>
        public void OnDeletePK(object obj, string pk)
        {
            // After deleting, the component tab is refreshed and may disappear if none are left.
            // The spec is marked for reload, and the log is reloaded so the removal shows.
            _model.DeletePKDB(pk);
            ReloadPKPage();

            this.LogPage.ParentDlg.IsNeedReloadSpec = true;
            this.LogPage.ReloadLog();
        }
    }
}
