/*
 * Shows the closing stage of a WIWO counting process on a Xamarin.Forms page. It lets the user
 * choose an operation, a target location, a production zone and an order number, then writes them
 * into the shared job record (ProcData) and closes or sends the process. SetModel must run first,
 * because every property reads through _model; it fills the fields and chains location and zone
 * loading through callbacks before calling EnableDisable. Choices live only as display text in the
 * info controls and are resolved back to objects by matching titles or names. EnableDisable
 * recomputes field visibility and buttons from the chosen operation and the job's ended and sent
 * flags.
 */
namespace DraneRex.WIWO
{
    using DraneRex.Controls;
    using DraneRex.Core;
    using DraneRex.Dialogs;
    using DraneRex.Objects;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;

    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class WIWOProcPageEnd : ContentPage
    {
        /// <summary>
        /// Assigned only in SetModel; every computed property below goes through it, so reading any
        /// of them earlier throws NullReferenceException.
        /// </summary>
        private WIWOProcModel _model;
        /// <summary>
        /// Lazy cache built on first read and kept for the life of the page, so later changes to
        /// the model's operation list are not reflected.
        /// </summary>
        private List<ListItem> _operItems;
        /// <summary>
        /// Lazy cache like _operItems, filled from the location database on first use.
        /// </summary>
        private List<ListItem> _locItems;

        public WIWOModel WIWOModel { get { return _model.WIWOModel; } }
        public MainModel MainModel { get { return WIWOModel.MainModel; } }

        /// <summary>
        /// Casts Parent, so the page must sit directly inside a WIWOProcDlg; any other parent type
        /// throws InvalidCastException.
        /// </summary>
        public WIWOProcDlg ParentDlg { get { return (WIWOProcDlg)Parent; } }
        private Smt_WIWOJob ProcData { get { return WIWOModel.ProcData; } }

        public string EndTimeStr
        {
            get
            {
                // DateTime.MinValue marks a job that has no end time yet, and the status text is
                // returned instead of a formatted date.
                if (ProcData.EndTime == DateTime.MinValue)
                {
                    return "Не завершен";
                }
                else
                {
                    return ServiceFunc.DateTimeToStr(ProcData.EndTime);
                }
            }
        }

        /// <summary>
        /// A client whose ID is -2 is treated the same as no client, so both hide the client field
        /// and skip the data-loss warning.
        /// </summary>
        private bool IsDataClient { get { return ProcData.Client != null && ProcData.Client.ID != -2; } }

        private List<ListItem> OperItems
        {
            get
            {
                if (_operItems == null)
                {
                    //операции
                    List<Smt_Operation> operList = _model.WIWOModel.GetOperations();
                    // Each item shows FullTitle, and SelectedOperation and ChangeOper look
                    // operations up by that same text.
                    _operItems = new List<ListItem>();
                    for (int i = 0; i < operList.Count; i++)
                    {
                        ListItem item = new ListItem(operList[i], operList[i].FullTitle);
                        _operItems.Add(item);
                    }
                }
                return _operItems;
            }
        }

        /// <summary>
        /// Resolves the operation from the text in ciOper by comparing it with FullTitle. It
        /// returns null when the text is empty or nothing matches, and when two operations share a
        /// title the first in list order wins.
        /// </summary>
        private Smt_Operation SelectedOperation
        {
            get
            {
                Smt_Operation selOper = null;
                if (!string.IsNullOrEmpty(ciOper.CommentText))
                {
                    foreach (var item in OperItems)
                    {
                        Smt_Operation oper = item.Value as Smt_Operation;
                        if (oper != null && (oper.FullTitle == ciOper.CommentText))
                        {
                            selOper = oper;
                            break;
                        }
                    }
                }
                return selOper;
            }
        }

        private List<ListItem> LocItems
        {
            get
            {
                if (_locItems == null)
                {
                    // The locations are loaded once and cached in _locItems; their Name is the
                    // text later matched by SelectedLocTo.
                    var locData = this.MainModel.GetLocationsDB(true);
                    _locItems = new List<ListItem>();
                    for (int i = 0; i < locData.Count; i++)
                    {
                        ListItem item = new ListItem(locData[i], locData[i].Name);
                        _locItems.Add(item);
                    }
                }
                return _locItems;
            }
        }

        /// <summary>
        /// Resolves the target location by comparing ciLocTo's text with each cached location's
        /// Name; empty text or no match gives null.
        /// </summary>
        private Smt_Location SelectedLocTo
        {
            get
            {
                Smt_Location selLoc = null;
                if (!string.IsNullOrEmpty(ciLocTo.CommentText))
                {
                    foreach (var item in LocItems)
                    {
                         Smt_Location loc= item.Value as Smt_Location;
                        if (loc != null && (loc.Name == ciLocTo.CommentText))
                        {
                            selLoc = loc;
                            break;
                        }
                    }
                }
                return selLoc;
            }
        }

        /// <summary>
        /// Unlike the other lists, this one is rebuilt on every read from WIWOModel.ProdZones, so
        /// zones stored later by SetProdZonesData appear. A null array yields an empty list.
        /// </summary>
        private List<ListItem> ProdZoneItems
        {
            get
            {
                List<ListItem> items = new List<ListItem>();
                var zones = this.WIWOModel.ProdZones;
                if (zones != null)
                {
                    for (int i = 0; i < zones.Length; i++)
                    {
                        ListItem item = new ListItem(zones[i], zones[i].ZoneName);
                        items.Add(item);
                    }
                }
                return items;
            }
        }

        /// <summary>
        /// Matches ciProdZone's text against ZoneName, rebuilding ProdZoneItems on each call; empty
        /// text or no match gives null.
        /// </summary>
        private SmtProductZone SelectedZone
        {
            get
            {
                SmtProductZone selZone = null;
                if (!string.IsNullOrEmpty(ciProdZone.CommentText))
                {
                    foreach (var item in ProdZoneItems)
                    {
                        SmtProductZone zone = item.Value as SmtProductZone;
                        if (zone != null && (zone.ZoneName == ciProdZone.CommentText))
                        {
                            selZone = zone;
                            break;
                        }
                    }
                }
                return selZone;
            }
        }

        public WIWOProcPageEnd()
        {
            InitializeComponent();
        }

        #region Set Data

        /// <summary>
        /// Fills the read-only fields straight from ProcData, then runs location filling, then zone
        /// filling, and calls EnableDisable last. Zone data may come from a server callback, so
        /// EnableDisable runs only once that completes.
        /// </summary>
        public void SetModel(WIWOProcModel model)
        {
            _model = model;
            // Both body stacks get the disabled-button colour as their background.
            BodyStack.BackgroundColor = BaseControl.BtDisableColor;
            BodyStackEx.BackgroundColor = BaseControl.BtDisableColor;
            //база, склад
            ciBD.CommentText = ProcData.DataBaseAndUser;
            ciStore.CommentText = ProcData.LocNameOut;
            //время обработки
            ciProcTime.CommentText = ProcData.ProcTime;
            //заказ
            ciOrder.CommentText = ProcData.OrderNum;
            //операция
            ciOper.CommentText = ProcData.FullOpName;
            //место хранения для перемещения
            FillLocVariants((sndr, ev) =>
            {
                // The bool flag passed to these callbacks is ignored, so the chain continues
                // whether or not locations or zones are in use.
                FillZoneVariants((sndr1, ev1) =>
                {
                    //операция
                    ciOper.CommentText = ProcData.FullOpName;
                    EnableDisable();
                });
            });
        }

        /// <summary>
        /// Shows the stored target location name only when the model has locations enabled. The
        /// callback is called synchronously in both cases, with true or false saying whether
        /// locations apply.
        /// </summary>
        private void FillLocVariants(EventHandler<bool> onFillLoc)
        {
            if (WIWOModel.IsLoc)
            {
                ciLocTo.CommentText = ProcData.LocToName;
                onFillLoc(null, true);
            }
            else
            {
                onFillLoc(null, false);
            }
        }

        private void FillZoneVariants(EventHandler<bool> onFillZones)
        {
            //загрузка цехов
            if (WIWOModel.IsProdZones)
            {
                if (WIWOModel.IsProdZonesLoaded)
                {
                    //цеха данные уже загружены из мест хранения через backgroundserver
                    FillZoneVariantsLoaded(onFillZones);
                }
                else
                {
                    //загружаем цеха через GetProdZonesSRV
                    this.MainModel.GetProdZonesSRV(_model.WIWOModel.BO, (sndr1, ev1) =>
                    {
                        // The server result is stored in the model before filling, so
                        // ProdZoneItems and SelectedZone can see the loaded zones.
                        WIWOModel.SetProdZonesData(ev1);
                        FillZoneVariantsLoaded(onFillZones);
                    });
                }
            }
            else
            {
                onFillZones(null, false);
            }
        }

        private void FillZoneVariantsLoaded(EventHandler<bool> onFillZones)
        {
            // Only the stored zone name is displayed; the zone object is looked up by this text
            // later.
            ciProdZone.CommentText = ProcData.ZoneName;
            onFillZones(null, true);
        }
        #endregion Set Data

        #region Events

        /// <summary>
        /// Has two modes. An already ended job is only resent to the server; an open job is
        /// validated, written to ProcData and closed.
        /// </summary>
        private void OnFinish(object sender, EventArgs e)
        {
            if (ProcData.IsEnded)
            {
                // Passes SendProc_Completed as the callback, which checks IsSended and offers a
                // retry.
                WIWOModel.SendProcessDataSRV(ProcData, false, SendProc_Completed);
            }
            else
            {
                // Validation runs in a fixed order: operation, then location for move or packing,
                // then zone for production, then order number for operation ID -2. Each failure
                // shows a message and returns before ProcData is changed.
                Smt_Operation oper = SelectedOperation;
                if (oper == null)
                {
                    MessageBox.Show("Выберите операцию",
                        "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                // All three type checks take the operation found by its displayed title; the order
                // check below reads oper.ID directly, which the null check above allows.
                bool isOperMove = Smt_WIWOJob.IsMoveOper(oper);
                bool isOperProd = Smt_WIWOJob.IsProductOper(oper);
                bool isOperPack = Smt_WIWOJob.IsPackingOper(oper);

                // Only checks that some text is shown; it does not check that the text matches a
                // cached location.
                if ((isOperMove || isOperPack) && String.IsNullOrEmpty(ciLocTo.CommentText))
                {
                    MessageBox.Show("Выберите место хранения!", 
                        "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;

                }
                if ((isOperProd) && String.IsNullOrEmpty(ciProdZone.CommentText))
                {
                    MessageBox.Show("Выберите зону производства (цех)",
                        "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                // Trim makes a whitespace-only order number count as empty.
                if (oper.ID == -2 && String.IsNullOrEmpty(ciOrder.CommentText.Trim()))
                {
                    MessageBox.Show("Введите номер заказа",
                        "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
               
                // The operation is copied into ProcData only after every check has passed.
                ProcData.OperID = oper.ID;
                ProcData.OperName = oper.Title;
                ProcData.UserOp = oper.UserOpID;
                ProcData.UserOpName = oper.UserOpName;

                if (isOperMove || isOperPack)
                {
                    Smt_Location loc = SelectedLocTo;
                    ProcData.LocToID = loc.ID;
                    ProcData.LocToName = loc.Name;
                }
                else
                {
                    // When the operation has no target location, the ID is set to -2 and the name
                    // is cleared.
                    ProcData.LocToID = -2;
                    ProcData.LocToName = String.Empty;
                }

                if (isOperProd)
                {
                    SmtProductZone zone= SelectedZone;
                    ProcData.ZoneID = zone.ZoneId;
                    ProcData.ZoneName = zone.ZoneName;
                }
                else
                {
                    // Fields that do not apply are cleared: the zone gets -1 and an empty name,
                    // unlike the -2 used for the location.
                    ProcData.ZoneID = -1;
                    ProcData.ZoneName = String.Empty;
                }

                // The order number is kept only for operation ID -2 and blanked for any other
                // operation, so a stale number is not saved.
                if (oper.ID == -2)
                {
                    ProcData.OrderNum = ciOrder.CommentText.Trim();
                }
                else
                {
                    ProcData.OrderNum = String.Empty;
                }

                //сохраняем данные в БД
                WIWOModel.UpdateHeader();
        
                //сохраняем данные в настройках
                UserSettings.WIWO.SetOperSettings(oper.ID, oper.UserOpID, ProcData.LocToID, ProcData.ZoneID);

                // The header and the user's settings are already saved before these prompts, so
                // answering No keeps the new operation data but leaves the process open. An empty
                // log (max row number 0 or less) is asked about first. Otherwise, with, say, 3
                // unknown barcodes, the prompt shows "(3)" and makes the second button, No, the
                // default.
                int unknCount = _model.GetUnknownCount();
                if (_model.GetMaxLogRowNum() <= 0)
                {
                    MessageBox.Show("Отсутствуют записи в журнале.\n Завершить подсчёт?", "Внимание!", MessageBoxButtons.YesNo,
                        MessageBoxIcon.Question, (sndr, ev) => 
                        { 
                            if (ev == DialogResult.Yes)
                                CloseProc(); 
                        });
                }
                else if (unknCount > 0)
                {
                    MessageBox.Show(String.Format("В журнале присутствуют неопознанные штрихкоды ({0}).\n Завершить подсчёт?", unknCount), "Внимание!", MessageBoxButtons.YesNo,
                        MessageBoxIcon.Question, MessageBoxDefaultButton.Second, (sndr, ev) =>
                        {
                            if (ev == DialogResult.Yes)
                                CloseProc();
                        });
                }
                else
                {
                    CloseProc();
                }
            }
        }

        /// <summary>
        /// If the job is not marked as sent, the user can resend with this same method as the
        /// callback, which repeats until the send succeeds or the user declines.
        /// </summary>
        private void SendProc_Completed(object sender, EventArgs e)
        {
            if (!ProcData.IsSended)
            {
                MessageBox.Show("Ошибка передачи данных.\n Повторить передачу данных на сервер?", "Внимание!", MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question, (sndr, ev) => { if (ev == DialogResult.Yes) WIWOModel.SendProcessDataSRV(ProcData, false, SendProc_Completed); });
            }
            else
            {
                EnableDisable();
                // Insertions are sent only when the server returned a ProcessID; the list is
                // refreshed before sending and again when sending finishes.
                if(!String.IsNullOrEmpty(ProcData.ProcessID))
                {
                    ParentDlg.InsertionPage.RefreshInsertions();
                    WIWOModel.MainModel.SendInsertedDocs(ProcData, ProcData.ProcessID, WIWOModel.SHORT_PROCNAME, ProcData.GUID, this.WIWOModel.MainModel, (sndr2, ev2) =>
                    {
                        ParentDlg.InsertionPage.RefreshInsertions();
                    });
                }
            }
        }

        /// <summary>
        /// The model closes the process and returns the end time, and the scan page is removed so
        /// no further scanning is possible. Both pages are refreshed afterwards, so they read the
        /// updated job.
        /// </summary>
        private void CloseProc()
        {
            ProcData.EndTime = _model.CloseProc();
            ParentDlg.Children.Remove(ParentDlg.ScanPage);
            EnableDisable();
            ParentDlg.EnableDisable();
        }

        private void OnExit(object sender, EventArgs e)
        {
            ParentDlg.Exit();
        }

        /// <summary>
        /// Has two parts: the operation-dependent fields first, then the controls driven by the
        /// ended and sent flags.
        /// </summary>
        public void EnableDisable()
        {
            //видимость полей зависит от типа операции
            Smt_Operation operation = SelectedOperation;
            if(operation != null)
            {
                bool inMove = Smt_WIWOJob.IsMoveOper(operation);
                bool inProd = Smt_WIWOJob.IsProductOper(operation);
                bool inSale = Smt_WIWOJob.IsSaleOper(operation);
                bool inRet = Smt_WIWOJob.IsIncomeReturnOper(operation);
                bool inPack = Smt_WIWOJob.IsPackingOper(operation);

                // A field is shown only when the operation type needs it and the matching feature
                // is enabled in the model.
                ciLocTo.IsVisible = (inMove || inPack) && this.WIWOModel.IsLoc;
                ciProdZone.IsVisible = inProd && this.WIWOModel.IsProdZones;
                ciOrder.IsVisible = operation.ID == -2;

                // Extended sale data applies only when IsSaleExt is on: a sale shows price type,
                // client and the scanned total, while an income return shows only the client.
                if(inSale && WIWOModel.IsSaleExt)
                {
                    ciPriceType.IsVisible = ProcData.PriceType != null && ProcData.PriceType.ID >= 0;
                    ciPriceType.CommentText = ProcData.PriceType != null ? ProcData.PriceType.Name : string.Empty;
                    ciClient.IsVisible = IsDataClient;
                    ciClient.CommentText = ProcData.Client != null ? ProcData.Client.Name : string.Empty;
                    ciPriceAll.IsVisible = true;
                    ciPriceAll.CommentText = ServiceFunc.ToPriceStr(_model.GetScannedSum());
                }
                else if(inRet && WIWOModel.IsSaleExt)
                {
                    ciClient.IsVisible = IsDataClient;
                    ciClient.CommentText = ProcData.Client != null ? ProcData.Client.Name : string.Empty;
                    ciPriceType.IsVisible = false;
                    ciPriceAll.IsVisible = false;
                }
                else
                {
                    ciPriceType.IsVisible = false;
                    ciClient.IsVisible = false;
                    ciPriceAll.IsVisible = false;
                }
            }
            else
            {
                // With no resolved operation, only the location and zone fields are hidden; price
                // type, client and total keep their previous visibility.
                ciLocTo.IsVisible = false;
                ciProdZone.IsVisible = false;
            }

            //элементы интерфейса зависят от статуса процесса
            bool isCounted = ProcData.IsSended || !ProcData.IsEnded;
            this.InfoLayout.IsVisible = isCounted;
            InfoLayout.IsSendedProc = ProcData.IsSended;
            this.BottomStack.IsVisible = !ProcData.IsSended;
            this.BottomStackYesNo.IsVisible = ProcData.IsSended;
            // Finish and Send swap places once the job ends, and the selection controls become
            // text-only, so the choice can no longer change.
            this.btFinish.IsVisible = !ProcData.IsEnded;
            this.btSend.IsVisible = ProcData.IsEnded;
            ciOper.TypeView = ProcData.IsEnded ? TypeViewCtrlInf.OnlyText : TypeViewCtrlInf.Full;
            ciLocTo.TypeView = ProcData.IsEnded ? TypeViewCtrlInf.OnlyText : TypeViewCtrlInf.Full;
            ciProdZone.TypeView = ProcData.IsEnded ? TypeViewCtrlInf.OnlyText : TypeViewCtrlInf.Full;
            if (ProcData.IsEnded)
            {
                // An ended job no longer allows deletion on the packing-list page.
                ParentDlg.PKPage.DisableDelete();
            }
        }

        /// <summary>
        /// The insertion list is refreshed first, so the check sees current send state. Deletion is
        /// refused while any insertion is unsent; otherwise the process is deleted from the
        /// database and the dialog exits with true.
        /// </summary>
        private void OnYes(object sender, EventArgs e)
        {
            ParentDlg.InsertionPage.RefreshInsertions();
            IEnumerable<ListItem> notSended = ParentDlg.InsertionPage.GetNotSendedInsertions();
            if (notSended != null && notSended.Count() > 0)
            {
                MessageBox.Show("Удаление данных невозможно. В процессе присутствуют не отосланные вложения. Перейдите на вкладку \"Вложения\" и перешлите на сервер не отосланные вложения",
                    "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            _model.WIWOModel.DeleteProcDB(ProcData.GUID);
            ParentDlg.Exit(true);
        }

        /// <summary>
        /// Refreshes only the scanned total, and only for a sale operation with IsSaleExt on.
        /// </summary>
        public void Reload()
        {
            Smt_Operation operation = SelectedOperation;
            if (operation != null && Smt_WIWOJob.IsSaleOper(operation) && WIWOModel.IsSaleExt)
            {
                ciPriceAll.CommentText = ServiceFunc.ToPriceStr(_model.GetScannedSum());
            }
        }

        /// <summary>
        /// A null result means the dialog was cancelled and the operation is left alone. The modal
        /// page is popped in both cases.
        /// </summary>
        private void OnOperClick(object sender, EventArgs e)
        {
            ListBoxSelectDlg operDlg = null;
            operDlg = new ListBoxSelectDlg("Выбор операции подсчета", string.Empty, OperItems,
                true, true, (sndr, ev) =>
                {
                    //выбираем операцию
                    if (ev != null)
                    {
                        Smt_Operation newOper = null;
                        if (ev != null && ev.Value != null)
                        {
                            ListItem item = ev as ListItem;
                            if (item != null && item.Value != null)
                            {
                                newOper = item.Value as Smt_Operation;
                            }
                        }
                        // newOper can be null when the chosen item holds no operation; ChangeOper
                        // still receives it.
                        ChangeOper(newOper);
                    }
                    Navigation.PopModalAsync();
                    operDlg = null;
                });
            Navigation.PushModalAsync(operDlg);
        }

        /// <summary>
        /// Compares the operation already stored in ProcData with the newly chosen one. It either
        /// updates ciOper's text, asks for confirmation, or restores the stored operation's title.
        /// ProcData itself changes here only on the confirmed sale-data reset.
        /// </summary>
        private void ChangeOper(Smt_Operation oper)
        {
            // Checks apply only when the stored operation (not the one on screen) is a sale or
            // income return, which carry price type and client data, or a move or packing, which
            // may carry packing lists.
            if ((Smt_WIWOJob.IsSaleOper(ProcData.Operation) || Smt_WIWOJob.IsIncomeReturnOper(ProcData.Operation)
                || Smt_WIWOJob.IsMoveOper(ProcData.Operation) || Smt_WIWOJob.IsPackingOper(ProcData.Operation)))
            {

                bool isOperMove = Smt_WIWOJob.IsMoveOper(ProcData.Operation);
                bool isOperPack = Smt_WIWOJob.IsPackingOper(ProcData.Operation);
                if (isOperMove || isOperPack)
                {
                    // Packing lists are looked up by the job ID and the "WIWO" process name. If
                    // any exist, the change is refused and ciOper's text is set back to the stored
                    // operation's title.
                    if (MainModel.IsPersistPKInProc(_model.WIWOModel.ProcData.JobID.ToString(), "WIWO"))
                    {
                        MessageBox.Show(String.Format("Процесс содержит упаковочный(е) лист(ы) изменение операции на \"{0}\" невозможен.", ProcData.Operation.FullTitle), "Внимание!",
                            MessageBoxButtons.OK, MessageBoxIcon.Exclamation, (sndr1, ev1) =>
                            {
                                foreach (ListItem item in OperItems)
                                {
                                    Smt_Operation oper2 = item.Value as Smt_Operation;
                                    if (oper2 != null && oper2.ID == ProcData.Operation.ID)
                                    {
                                        ciOper.CommentText = item.Description;
                                        break;
                                    }
                                }
                            });
                    }
                    else
                    {
                        ciOper.CommentText = oper.FullTitle;
                    }
                }
                else if (WIWOModel.IsSaleExt && oper != null && oper.ID != ProcData.Operation.ID)
                {
                    // Example: the stored operation is a sale with price type ID 3 and a client
                    // with ID 7. Both flags are then true, and the message mentions the price type
                    // "and" the client before asking to confirm.
                    bool isSale = ProcData.PriceType != null && ProcData.PriceType.ID >= 0 && Smt_WIWOJob.IsSaleOper(ProcData.Operation);
                    if (isSale || IsDataClient)
                    {
                        string message = string.Format("При смене операции с \"{0}\" будут утеряны данные", ProcData.OperName);
                        if (isSale)
                        {
                            message += " типа цены";
                        }
                        if (IsDataClient)
                        {
                            if (isSale)
                            {
                                message += " и";
                            }
                            message += " контрагента";
                        }
                        message += ".\n Изменить тип операции?";

                        MessageBox.Show(message, "Внимание!",
                            MessageBoxButtons.YesNo,
                            MessageBoxIcon.Question, (sndr1, ev1) =>
                            {
                                // Yes clears the sale data and saves the header at once, unlike
                                // other operation changes, which reach the database only in
                                // OnFinish. No restores the stored operation's title.
                                if (ev1 == DialogResult.Yes)
                                {
                                    ciOper.CommentText = oper.FullTitle;
                                    ProcData.ResetSaleExtData();
                                    WIWOModel.UpdateHeader();
                                    EnableDisable();
                                }
                                else
                                {
                                    foreach (ListItem item in OperItems)
                                    {
                                        Smt_Operation oper2 = item.Value as Smt_Operation;
                                        if (oper2 != null && oper2.ID == ProcData.Operation.ID)
                                        {
                                            ciOper.CommentText = item.Description;
                                            break;
                                        }
                                    }
                                }
                            });
                    }
                    else
                    {
                        ciOper.CommentText = oper.FullTitle;
                    }
                }
                else
                {
                    ciOper.CommentText = oper.FullTitle;
                }

            }
            else
            {
                ciOper.CommentText = oper.FullTitle;
            }
            // Runs on every path; the Yes branch of the sale prompt calls it again after changing
            // the text.
            EnableDisable();
        }

        private void OnLocToClick(object sender, EventArgs e)
        {
            ListBoxSelectDlg locDlg = null;
            locDlg = new ListBoxSelectDlg("Выбор места хранения для перемещения", string.Empty, LocItems,
                 true, true, (sndr, ev) =>
                 {
                     //выбираем место хранения для перемещения
                     if (ev != null)
                     {
                         Smt_Location newLoc = null;
                         if (ev != null && ev.Value != null)
                         {
                             ListItem item = ev as ListItem;
                             if (item != null && item.Value != null)
                             {
                                 newLoc = item.Value as Smt_Location;
                             }
                         }
                         // Only the location's name is stored in ciLocTo; SelectedLocTo turns it
                         // back into an object when OnFinish runs.
                         ciLocTo.CommentText = newLoc.Name;
                     }
                     Navigation.PopModalAsync();
                     locDlg = null;
                 });
            Navigation.PushModalAsync(locDlg);
        }

        private void OnProdZoneClick(object sender, EventArgs e)
        {
            ListBoxSelectDlg zoneDlg = null;
            zoneDlg = new ListBoxSelectDlg("Выбор цеха", string.Empty, ProdZoneItems,
                 true, true, (sndr, ev) =>
                 {
                     //выбираем цех
                     if (ev != null)
                     {
                         SmtProductZone zone = null;
                         if (ev != null && ev.Value != null)
                         {
                             ListItem item = ev as ListItem;
                             if (item != null && item.Value != null)
                             {
                                 zone = item.Value as SmtProductZone;
                             }
                         }
                         // Only the zone name is kept in the control; SelectedZone looks it up
                         // again when needed.
                         ciProdZone.CommentText = zone.ZoneName;
                     }

                     Navigation.PopModalAsync();
                     zoneDlg = null;
                 });
            Navigation.PushModalAsync(zoneDlg);
        }

        private void OnOrderClick(object sender, EventArgs e)
        {
            // The order dialog is kept in ParentDlg.OrderDlg while open and cleared on close. An
            // empty result keeps the previously shown order number.
            ParentDlg.OrderDlg = new WIWOOrderDlg(this.WIWOModel, false, (sndr, result) =>
            {
                this.Navigation.PopModalAsync();
                ParentDlg.OrderDlg = null;
                if (!string.IsNullOrEmpty(result))
                {
                    ciOrder.CommentText = result;
                }
            });
            this.Navigation.PushModalAsync(ParentDlg.OrderDlg);
        }

        #endregion Events

    }
}
