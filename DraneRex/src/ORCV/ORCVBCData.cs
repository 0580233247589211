/*
 * Handles one barcode scan in the ORCV receiving flow, keeping the previous and current log rows
 * in the base class's PrevData and CurData. OnScan first snapshots the current row as the previous
 * one and lets the marked-code check stop the scan. It then either continues the previous row when
 * the same non-weight article is scanned again, or saves the previous row and starts a new one, or
 * hands a PK barcode to the server check. A new row is filled from the local database, from the
 * model's cache of unknown articles, or from a server lookup after the user agrees. Each path
 * reports its outcome through the OnGetBcData callback, mostly once TryAddQty completes.
 */
using DraneRex.Dialogs;
using DraneRex.Objects;
using Xamarin.Forms;
using System;

namespace DraneRex.ORCV
{
    public class ORCVBCData : PROCBCData
    {
        #region Data
        /// <summary>
        /// Kept with its concrete type for ORCVModel, the scan-page flag, row saving and the local
        /// barcode lookup.
        /// </summary>
        private ORCVProcModel _model;
        #endregion

        #region Property
        private ORCVModel ORCVModel => _model.ORCVModel;
        /// <summary>
        /// Casts of the base rows, which give null if a row of another type is stored; the
        /// constructor puts ORCVLogRow instances in both.
        /// </summary>
        public ORCVLogRow Current
        {
            get { return CurData as ORCVLogRow; }
        }
        public ORCVLogRow Previose
        {
            get { return PrevData as ORCVLogRow; }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Both rows start empty so the first OnScan has a Current to copy and a previous Barcode
        /// to compare against.
        /// </summary>
        public ORCVBCData(ORCVProcModel model) : base(model)
        {
            _model = model;
            PrevData = new ORCVLogRow();
            CurData = new ORCVLogRow();
        }

        #endregion

        #region Public Method

        public void OnScan(string bCode, int qtyScan, EventHandler<Tuple<bool, string>> OnGetBcData)
        {
            bool isWeight = IsWeight(bCode);

            // The previous row is a copy rather than the same object because CurData is emptied or
            // replaced below; its reading count is then overwritten with qtyScan.
            PrevData = Current.Copy();
            PrevData.QuantityReading = qtyScan;
            bool isMark = false;
            bool isAlco = false;

            // When the marked-code check fails the scan ends here, with PrevData already replaced
            // but CurData left as it was.
            if (!OnScanMarked(bCode, out isMark, out isAlco, OnGetBcData))
            {
                return;
            }

            CurData.Empty();

            decimal bcQty;
            DateTime bcDate;

            // The returned barcode drives the comparisons and database lookups below, while bCode,
            // the scanned string, goes to the PK check, marks and quantity.
            var barcode = MainModel.GetArticleByBarcode(bCode, out bcQty, out bcDate);

            // Example: scanning the same non-weight barcode twice while the scan page is filling,
            // with an unmarked previous row or mark mode off, continues the previous row instead
            // of saving it and starting a new one.
            if (_model.IsFillScanPage && PrevData.Barcode == barcode && (!PrevData.IsMarked || !DraneRex.Droid.MainActivity.Instance.IsMark)
                && !ORCVModel.MainModel.IsWeight(PrevData.Barcode, true))
            {
                AddEqualPrevBC(bCode, barcode, isWeight, bcQty, bcDate, isMark, isAlco, OnGetBcData);
                return;
            }

            // Reached for a different article or a case excluded above; the previous row is saved
            // here unless it is empty or flagged not to persist, and the save result is ignored.
            if (!string.IsNullOrEmpty(PrevData.Barcode) && PrevData.IsPersist && _model.IsFillScanPage)
            {
                _model.AddLogRow(Previose, (sndr, result) =>
                {
                });
            }

            // PK barcodes skip all article lookup below, after the previous row has already been
            // saved.
            if (MainModel.IsBarcodePK(bCode))
            {
                GetAndCheckPKSRV1(_model.ParentDlg, ORCVModel.BO, bCode, ORCVModel.ProcData.GUID, "ORCV", OnGetBcData);
                return;
            }

            CurData.TimeFitness = bcDate;

            InitMainData(bCode, barcode, isWeight, bcQty, isMark);

            // Lookup order is the local database, then the unknown-article cache, then the server
            // after asking the user.
            var bdata = _model.GetBCDataDB(barcode);

            if (bdata == null)
            {
                var ua = ORCVModel.Unknowns.Find(barcode);
                if (ua != null)
                {
                    AddUnknownArticleData(ua, bCode, isWeight, isMark, isAlco, OnGetBcData);
                }
                else
                {
                    GetArticleByBarcodeSRV(isMark, isAlco, bCode, barcode, isWeight, bcQty, OnGetBcData);
                }
            }
            else
            {
                AddIdentifiedArticle(bCode, barcode, isWeight, bcQty, bdata, isMark, isAlco, OnGetBcData);
            }
        }

        #endregion

        #region Set BC

        private void AddEqualPrevBC(string bCode, string barcode, bool isWeight,
            decimal quantity, DateTime fitnessDate,
            bool isMark, bool isAlco, EventHandler<Tuple<bool, string>> OnGetBcData)
        {
            // The row continues from the previous one, so its reading count starts at qtyScan;
            // e.g. qtyScan 3 becomes 4 in the non-weight branch.
            CurData = Previose.Copy();
            CurData.TimeFitness = fitnessDate;
            CurData.IsWeight = isWeight;
            // For weight goods each scan carries its own quantity, so the previous row is saved
            // first and the barcode's weight is set on the new one.
            if (isWeight)
            {
                if (!string.IsNullOrEmpty(PrevData.Barcode))
                {
                    _model.AddLogRow(Previose, (sndr, result) =>
                    {
                    });
                }
                SetCurWeightQtyBC(quantity);
            }
            else
            {
                CurData.QuantityReading++;
            }

            var qtyBd = _model.GetBCDataDB(barcode);
            // An article missing from the database adds with barcode quantity 0 here, while the
            // server path uses 1.
            decimal bQty = (qtyBd == null) ? 0 : qtyBd.Quantity;

            TryAddQty(bCode, bQty, isMark, isAlco, (sndr, result) =>
            {
                OnGetBcData(this, new Tuple<bool, string>(result, string.Empty));
            });
        }

        private void GetArticleByBarcodeSRV(bool isMark, bool isAlco, string bCode, string barcode, bool isWeight,
            decimal quantity, EventHandler<Tuple<bool, string>> OnGetBcData)
        {
            // выводим сообщение, что в заказе не найден такой штрих-код
            // предлагаем выполнить поиск на сервере
            MessageBox.Show(
                    string.Format(System.Globalization.CultureInfo.InvariantCulture,
                        "Не найден товар со штрихкодом \"{0}\" в заказе \"{1}\".\n" +
                        "Проверить принадлежность штрихкода товару заказа на сервере? ", barcode, ORCVModel.ProcData.DocID),
                    "Внимание!", MessageBoxButtons.YesNo, MessageBoxIcon.Question, (sndr1, ev1) =>
                    {
                        if (ev1 == DialogResult.Yes)
                        {
                            // выполняем запрос к серверу
                            MainModel.GetArticleByBarcodeSRV(barcode, ORCVModel.BO,
                                false, (sndr, res) =>
                                {
                                    bool handled = false;
                                    try
                                    {
                                        // The server counts as having found the article only when
                                        // the reply has at least two entries and the first two are
                                        // not null; a third entry supplies the card type when
                                        // AddArticleDataFromSRV returns null.
                                        if (res != null && res.Length > 1 && res[0] != null && res[1] != null)
                                        {
                                            if (AddArticleDataFromSRV(res, isWeight) == null && res.Length > 2 && res[2] != null)
                                            {
                                                CurData.CardType = Convert.ToInt32(res[2]);
                                            }

                                            // Articles other than packing go into the
                                            // unknown-article cache, so a repeat scan of the
                                            // barcode is served by AddUnknownArticleData in OnScan
                                            // without another server query.
                                            if (CurData.CardType != Convert.ToInt32(SmtCardType.Packing))
                                            {
                                                ORCVModel.Unknowns.Add(new SmUnknownArticle(CurData.Barcode, CurData.Article, CurData.SubArticle, CurData.QuantityBarcode, CurData.ShortName));
                                            }
                                        }
                                        else
                                        {
                                            // если на сервере не нашли, то проверяем ШК в БД
                                            handled = true;
                                            // The handled flag set above keeps the finally block
                                            // from adding a quantity as well, since both branches
                                            // here report through OnGetBcData themselves.
                                            var bd = _model.GetBCDataDB(barcode, true);
                                            if (bd == null)
                                            {
                                                AddUnknownArticle(bCode, OnGetBcData);
                                            }
                                            else
                                            {
                                                AddIdentifiedArticle(bCode, barcode, isWeight, quantity, bd, isMark, isAlco, OnGetBcData);
                                            }
                                        }
                                    }
                                    finally
                                    {
                                        // Runs when the server found the article, and also when
                                        // the found branch throws, in which case the quantity is
                                        // added before the exception continues; a barcode absent
                                        // from the database counts as quantity 1.
                                        if (!handled)
                                        {
                                            var bQty = _model.GetBCDataDB(barcode, true);
                                            decimal bHQty = (bQty == null) ? 1 : bQty.Quantity;
                                            TryAddQty(bCode, bHQty, isMark, isAlco, (sndr2, result) =>
                                            {
                                                if (isMark)
                                                {
                                                    // The scanned string itself is stored as the mark
                                                    // code once the quantity has been added.
                                                    CurData.IsMarked = true;
                                                    CurData.Mark = bCode;
                                                }
                                                OnGetBcData(this, new Tuple<bool, string>(result, string.Empty));
                                            });
                                        }
                                    }
                                });
                        }
                        else
                        {
                            // Declining the server check treats the barcode as unknown right away.
                            AddUnknownArticle(bCode, OnGetBcData);
                        }
                    });
        }

        /// <summary>
        /// Copies the local database card into the current row, then adds its barcode quantity and
        /// reports TryAddQty's result with an empty message.
        /// </summary>
        private void AddIdentifiedArticle(string bCode, string barcode, bool isWeight, decimal quantity, SmtBarCodeDataORCV bdata, bool isMark, bool isAlco, EventHandler<Tuple<bool, string>> OnGetBcData)
        {
            CurData.Article = bdata.Article;
            CurData.SubArticle = bdata.SubArticle;
            CurData.ShortName = bdata.ShortName;
            CurData.QuantityBarcode = bdata.Quantity;
            CurData.MasurementId = Convert.ToInt32(bdata.MasurementId);
            Current.WithDue = bdata.WithDue;
            Current.MaxPrice = bdata.MaxPrice;

            CurData.Price = bdata.Price;
            CurData.CardType = bdata.DataType;
            CurData.IsMarked = bdata.IsMarked;
            CurData.IsOSU = bdata.IsOSU;

            TryAddQty(bCode, bdata.Quantity, isMark, isAlco, (sndr1, result) =>
            {
                OnGetBcData(this, new Tuple<bool, string>(result, string.Empty));
            });
        }

        protected override void AddUnknownArticle(string bCode, EventHandler<Tuple<bool, string>> OnGetBcData)
        {
            // Unknown rows are not persisted, so the next OnScan does not save them as the
            // previous row; a null WithDue selects the max-price header with no VAT qualifier.
            CurData.IsPersist = false;
            Current.WithDue = null;
            base.AddUnknownArticle(bCode, OnGetBcData);
        }

        #endregion
    }
}
