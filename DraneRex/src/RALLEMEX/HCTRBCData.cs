/*
 * Fills the current log row from a scanned barcode and keeps the previous scan. OnScan copies
 * Current into Previose, clears Current and takes off any price embedded in the barcode, then asks
 * the server for the article. The server callback fills card, stock, order and price-date data.
 * When the server answer is incomplete, the code falls back to the local database through
 * GetBCDataDB, then calls AddIdentifiedArticle or AddUnknownArticle. Each path calls the caller's
 * handler once: with true when the article was identified, and with false when it was recorded as
 * unknown.
 */
using DraneRex.Core;
using DraneRex.Objects;
using System;

namespace DraneRex.RALLEMEX
{
    public class HCTRBCData : PROCBCData
    {
        RALLEMEXProcModel _model;
        RALLEMEXModel RALLEMEXModel
        {
            get { return _model.RALLEMEXModel; }
        }

        /// <summary>
        /// Current and Previose are typed views of the base CurData and PrevData. The constructor
        /// creates both, and OnScan assigns only RALLEMEXLogRow copies to PrevData.
        /// </summary>
        public RALLEMEXLogRow Current
        {
            get { return CurData as RALLEMEXLogRow; }
        }

        public RALLEMEXLogRow Previose
        {
            get { return PrevData as RALLEMEXLogRow; }
        }


        /// <summary>
        /// Starts with two empty rows, so the first OnScan can copy Current into Previose without a
        /// null check.
        /// </summary>
        public HCTRBCData(RALLEMEXProcModel model)
            :base(model)
        {
            _model = model;

            PrevData = new RALLEMEXLogRow();
            CurData = new RALLEMEXLogRow();
        }
        /// <summary>
        /// OnGetBcData is called from inside the server lookup's callback, or from the image
        /// request's callback, rather than directly by OnScan.
        /// </summary>
        public void OnScan(String bCode, EventHandler<bool> OnGetBcData)
        {
            decimal quantity;
            bool isWeight = IsWeight(bCode);
            // The copy must be taken before Empty clears Current, or Previose would hold a blank
            // row. Copy carries only the fields its constructor takes, so stock and order values
            // are not kept in Previose.
            PrevData = Current.Copy();
            CurData.Empty();
            decimal? priceBC;
            int? priceCategory;
            // Returns the barcode to look up and reports the embedded price and category, which
            // stay null for barcodes without a price. CheckPrice later compares PriceBC.
            bCode = Scanner.BarcodeRecognizer.IsBarcodeWithPrice(bCode, out priceBC, out priceCategory);

            Current.PriceBC = priceBC;
            Current.PriceCategory = priceCategory;

            DateTime datetime;
            // Resolves the scan to the barcode used by every later lookup, and gives the quantity
            // encoded in it, which the weight branch below uses.
            string barcode = MainModel.GetArticleByBarcode(bCode, out quantity, out datetime);

            CurData.Barcode = barcode;

            // Until the article's measurement id is known it is 0, so a weight is taken in grams here
            // (0.2534 gives 253); the article's data sets it again below.
            if (isWeight && CurData.MasurementId == 0)
            {
                CurData.QuantityBarcode = Math.Round(quantity * 1000);
            }
            else
            {
                CurData.QuantityBarcode = quantity;
            }

            SmtBarCodeDataRALLEMEX bcdRALLEMEX = null;
            SmtBarCodeData bdata = null;
            // The callback expects res[0] to be the article card and res[1] the barcode record.
            // Optional entries at 5, 8 and 9 carry the price-change date, stock levels and order
            // data. Without both of the first two entries, the local database is tried instead.
            MainModel.GetArticleByBarcodeSRV(barcode, RALLEMEXModel.BO, true, false, (sndr, res) =>
            {
                if (res != null && res.Length > 1 && res[0] != null && res[1] != null)
                {
                    SmtCardRecordRALLEMEX card = res[0] as SmtCardRecordRALLEMEX;
                    SmtBarCodeRecord1 bcCard = null;
                    if (res[1] != null)
                    {
                        bcCard = res[1] as SmtBarCodeRecord1;
                        // A barcode record with an empty article is treated as absent, so the
                        // card's article is used, with quantity 1 for non-weight items.
                        if (!string.IsNullOrEmpty(bcCard.Article))
                        {
                            CurData.Article = bcCard.Article;
                            CurData.SubArticle = bcCard.SubArticle;
                            if (!isWeight)
                            {
                                CurData.QuantityBarcode = Convert.ToDecimal(bcCard != null && bcCard.Quantity.HasValue ? bcCard.Quantity : (decimal)1);

                            }
                        }
                        else
                        {
                            bcCard = null;
                        }
                    }

                    if (bcCard == null) //костыль если не заполнен 1с
                    {
                        CurData.Article = card.Article;
                        if (!isWeight)
                            CurData.QuantityBarcode = 1;
                    }

                    // For non-weight items this sets the quantity from the kept barcode record, or
                    // 1 when none was kept, whichever branch ran above. Weight items get their
                    // quantity from SetCurWeightQtyBC below.
                    if (!isWeight)
                    {
                        CurData.QuantityBarcode = Convert.ToDecimal(bcCard != null && bcCard.Quantity.HasValue ? bcCard.Quantity : (decimal)1);
                    }

                    CurData.ShortName = card.ShortName;
                    CurData.Price = card.Price;
                    CurData.IsMarketingPrice = card.IsMarketingPrice;
                    CurData.IsWeight = isWeight;
                    CurData.Country = card.Country;
                    CurData.MasurementId = card.MeasurementId;
                    if (isWeight) SetCurWeightQtyBC(quantity);
                    Current.IsPricersForTenth = card.IsPricersForTenth;
                    Current.MarketingData = card.MarketingData;
                    Current.SaleYesterday = card.SaleYesterday;

                    // OrderQuantity is asked of the model only when an article is known; otherwise
                    // it keeps the 0 set by Empty.
                    if (!string.IsNullOrEmpty(CurData.Article))
                    {
                        Current.OrderQuantity = RALLEMEXModel.GetOrderQuantity(CurData.Article);
                    }

                    if (res.Length > 8 && res[8] != null && res[8] != null)
                    {
                        var stocksRALLEMEX = res[8] as SmtStocksRALLEMEX;
                        if (stocksRALLEMEX != null)
                        {
                            Current.ShowLevel = stocksRALLEMEX.ShowLevel;
                            Current.MaxLevel = stocksRALLEMEX.MaxLevel;
                            Current.MinLevel = stocksRALLEMEX.MinLevel;
                            Current.SaleRate = stocksRALLEMEX.SaleRate;
                            // The starting and the current remainder both begin at the same server
                            // value.
                            Current.RemainStart = Current.RemainCurrent = stocksRALLEMEX.Reminder;
                            Current.PackSize = stocksRALLEMEX.PackSize;
                            Current.IsInMatrix = stocksRALLEMEX.IsInMatrix;
                            Current.MinQuantity = stocksRALLEMEX.MinQuantity;
                            Current.SupplRemain = stocksRALLEMEX.SupplRemain;
                        }
                    }
                    if (res.Length > 9 && res[9] != null && res[9] != null)
                    {
                        var orderRALLEMEX = res[9] as SmtOrderRALLEMEX;
                        if (orderRALLEMEX != null)
                        {
                            Current.SupplyDate = orderRALLEMEX.SupplyDate;
                            Current.OrderOffer = orderRALLEMEX.OrderOffer;
                        }
                    }

                    Current.Measurement = card.Measurement;

                    // Runs after Price is set from the card. With PriceBC 99.90 and a card price
                    // of 109.90, it plays the error sound and marks the row's price invalid.
                    CheckPrice();

                    // Without a price-date entry, LastChangePrice is cleared, so the row shows no
                    // date.
                    if (res.Length > 5 && res[5] != null)
                    {
                        var dateSetLastCh = res[5] as SmtPriceDateSet;
                        Current.LastChangePrice = dateSetLastCh.Date;
                    }
                    else
                    {
                        Current.LastChangePrice = null;
                    }

                    // When images are enabled, the handler waits for the image request to finish.
                    // That request's result is not used here, and the handler is still called with
                    // true.
                    if (RALLEMEXModel.ProcData.IsLoadImage)
                    {
                        MainModel.GetArticleImage(RALLEMEXModel.BO, CurData.Article, (sndr1, res1) =>
                        {
                            OnGetBcData(null, true);
                        });
                    }
                    else
                    {
                        OnGetBcData(null, true);
                    }
                }
                else
                {
                    // Fallback when the server gives no card or no barcode record. The local
                    // lookup uses the resolved barcode, while AddUnknownArticle receives the raw
                    // scan.
                    bdata = GetBCDataDB(barcode, true, out bcdRALLEMEX);
                    if (bdata == null)
                    {
                        AddUnknownArticle(bCode, OnGetBcData);
                    }
                    else
                        AddIdentifiedArticle(bCode, barcode, isWeight, quantity, bdata, bcdRALLEMEX, OnGetBcData);
                }
            });
        }

        /// <summary>
        /// The returned value is null when the barcode or article is not found locally. In that
        /// case bcdRALLEMEX is also null.
        /// </summary>
        SmtBarCodeData GetBCDataDB(String barcodeOrArticle, bool isNotRegistry, out SmtBarCodeDataRALLEMEX bcdRALLEMEX)
        {
            bcdRALLEMEX = null;

            var bdata = MainModel.GetBCDataDB(barcodeOrArticle, isNotRegistry);

            if (bdata != null)
            {
                // RALLEMEX data is looked up by the article found in bdata, not by the scanned
                // code.
                bcdRALLEMEX = RALLEMEXModel.GetBarCodeDataRALLEMEX(bdata.Article);
            }

            return bdata;
        }

        /// <summary>
        /// Without RALLEMEX data the stock, level and order fields keep the defaults set by Empty. With
        /// it, its Remain replaces the RemainStart taken from bdata.
        /// </summary>
        void AddIdentifiedArticle(string bCode, string barcode, bool isWeight, decimal quantity, SmtBarCodeData bdata, SmtBarCodeDataRALLEMEX bcdRALLEMEX, EventHandler<bool> OnGetBcData)
        {
            CurData.IsWeight = isWeight;
            if (isWeight)
            {
                SetCurWeightQtyBC(quantity);
            }
            else
            {
                CurData.QuantityBarcode = bdata.Quantity;
            }
            CurData.Article = bdata.Article;
            CurData.SubArticle = bdata.SubArticle;
            CurData.ShortName = bdata.ShortName;
            CurData.Price = bdata.Price;
            CurData.IsMarketingPrice = bdata.IsMarketingPrice;
            CurData.Country = bdata.Country;
            CurData.RemainStart = CurData.RemainCurrent = bdata.RemainStart;
            // CheckPrice is called only after Price has been taken from bdata.
            CheckPrice();

            // The measurement id is assigned before CheckInputArticleWeight runs.
            CurData.MasurementId = Convert.ToInt32(bdata.MasurementId);
            CheckInputArticleWeight();
            if (bcdRALLEMEX != null)
            {
                Current.ShowLevel = bcdRALLEMEX.ShowLevel;
                Current.MaxLevel = bcdRALLEMEX.MaxLevel;
                Current.SaleRate = bcdRALLEMEX.SaleRate;
                Current.SupplyDate = bcdRALLEMEX.SupplyDate;
                Current.OrderOffer = bcdRALLEMEX.OrderOffer;

                CurData.RemainStart = CurData.RemainCurrent = bcdRALLEMEX.Remain;

                Current.PackSize = bcdRALLEMEX.PackSize;
                Current.MinQuantity = bcdRALLEMEX.MinQuantity;
                Current.SupplRemain = bcdRALLEMEX.SupplRemain;
                Current.IsInMatrix = bcdRALLEMEX.IsInMatrix;
                // On this path OrderQuantity comes from the RALLEMEX record's Quantity, whereas
                // the server path asks the model for it.
                Current.OrderQuantity = bcdRALLEMEX.Quantity;

                Current.IsMarketingPrice = bcdRALLEMEX.IsMarketingPrice;
                Current.IsPricersForTenth = bcdRALLEMEX.IsPricersForTenth;
                Current.MarketingData = bcdRALLEMEX.MarketingData;
                Current.SaleYesterday = bcdRALLEMEX.SaleYesterday;
            }
            Current.Measurement = bdata.Measurement;
            // Unlike the server path, the price-change date comes from the main model by article.
            Current.LastChangePrice = RALLEMEXModel.MainModel.GetLastPriceDate(bdata.Article);
            OnGetBcData(null, true);
        }

        /// <summary>
        /// Clears the identifying fields, sets the quantity to 1, adds CurData.Barcode to the
        /// model's Unknowns list and reports failure to the caller with false.
        /// </summary>
        void AddUnknownArticle(string bCode, EventHandler<bool> OnGetBcData)
        {
            CurData.Article = string.Empty;
            CurData.SubArticle = string.Empty;
            CurData.QuantityBarcode = 1;
            CurData.ShortName = string.Empty;
            CurData.IsMarketingPrice = false;
            Current.LastChangePrice = null;
            RALLEMEXModel.Unknowns.Add(new SmUnknownArticle(CurData.Barcode));
            OnGetBcData(null, false);
        }

        /// <summary>
        /// Only marks a mismatch and never sets IsValidPrice back to true; that reset comes from
        /// Empty at the start of each scan. A barcode without a price (PriceBC null) is never
        /// flagged.
        /// </summary>
        void CheckPrice()
        {
            if (Current.PriceBC.HasValue && Convert.ToDecimal(Current.PriceBC) != CurData.Price)
            {
                ServiceFunc.PlayError();
                Current.IsValidPrice = false;
            }
        }
    }
}
