using System;
using DraneRex.Core;
using DraneRex.Objects;
using DraneRex.Scanner;

namespace DraneRex.PCTR
{
    /// <summary>
    /// PCTR - Price check
    /// Проверка ценников - предыдущие и текущие данные
    /// </summary>
    public class PCTRBCData : PROCBCData
    {
        /// <summary>
        /// Модель процесса
        /// </summary>
        PCTRProcModel _model;

        /// <summary>
        /// Модель формы
        /// </summary>
        private PCTRModel PCTRModel => _model.PCTRModel;

        /// <summary>
        /// Текущие данные
        /// </summary>
        public PCTRLogRow Current
        {
            get { return CurData as PCTRLogRow; }
        }

        /// <summary>
        /// Предыдущие данные 
        /// </summary>
        public PCTRLogRow Previose
        {
            get { return PrevData as PCTRLogRow; }
        }

        /// <summary>
        /// Both rows start empty, so Current and Previose are never null before the first scan.
        /// </summary>
        public PCTRBCData(PCTRProcModel model) : base(model)
        {
            _model = model;
            PrevData = new PCTRLogRow();
            CurData = new PCTRLogRow();
        }

        /// <summary>
        /// Выполняет обработку отсканированного кода
        /// </summary>
        /// <param name="bCode">Отсканированный код</param>
        /// <param name="OnGetBcData">Дейсвтие по получению нового отсканированного кода</param>
        public void OnScan(string bCode, EventHandler<bool> OnGetBcData)
        {
            decimal quantity;

            // Taken from the raw scanned code, before the price and weight parts are cut from it
            // below.
            bool isWeight = IsWeight(bCode);

            // Предыдущие данные
            PrevData = Current.Copy();

            // Текущие данные
            CurData.Empty();
            decimal? priceBC = null;
            int? priceCategory;

            // bCode is replaced by the code without its price part; the tag price and category
            // come back separately and are null for a plain code.
            bCode = BarcodeRecognizer.IsBarcodeWithPrice(bCode, out priceBC, out priceCategory);
            Current.PriceBC = priceBC;
            Current.PriceCategory = priceCategory;

            DateTime barcodeDate;
            string barcode = MainModel.GetArticleByBarcode(bCode, out quantity, out barcodeDate);
            CurData.Barcode = barcode;
            // Until the article's measurement id is known it is 0, so a weight is taken in grams here
            // (0.750 gives 750); the article's data sets it again below.
            if (isWeight && CurData.MasurementId == 0)
                CurData.QuantityBarcode = Math.Round(quantity * 1000);
            else
                CurData.QuantityBarcode = quantity;
            // Если шт-код есть в локальной БД - получаем данные из тбалицы
            SmtBarCodeData bdata = MainModel.GetBCDataDB(barcode);
            // Lookup order: local table, then the list of codes already found unknown in this
            // session, then the server, and last the local data again with the second flag.
            if (bdata == null)
            {
                var unknown = PCTRModel.Unknowns.Find(barcode);
                if (unknown != null)
                {
                    // A code already recorded as unknown skips the server round trip and reports
                    // false to the caller.
                    AddUnknownArticleData(unknown, isWeight, OnGetBcData);
                    return;
                }  
                // Если шт-кода нет в локальной БД - получаем данные с сервера
                // если коннекта нет, то данные есть уже в сообветствующей таблице. Если коннект есть -
                // данны обновляются и возвращаются новые. Поэтому в методе GetArticleByBarcodeSRV
                // получаем одни и теже данные здесь и дальше для разных условий
                MainModel.GetArticleByBarcodeSRV(barcode, PCTRModel.BO, true, delegate (object sndr, object[] res)
                {
                    // Если возвращен результат - данные получены с сервера
                    if (res != null && res.Length > 1 && res[0] != null && res[1] != null)
                    {
                        // Добавление данных о текущем штихкоде
                        var card = res[0] as SmtCardRecord1;
                        SmtBarCodeRecord1 bData = null;
                        // A barcode record with an empty article is treated as missing, and the
                        // article then comes from the card, with quantity 1 for non-weight items.
                        if (res[1] != null)
                        {
                            bData = res[1] as SmtBarCodeRecord1;
                            if (!string.IsNullOrEmpty(bData.Article))
                            {
                                CurData.Article = bData.Article;
                                CurData.SubArticle = bData.SubArticle;
                                if (!isWeight) CurData.QuantityBarcode = bData.Quantity.HasValue
                                                            ? Convert.ToDecimal(bData.Quantity)
                                                            : 1;
                            }
                            else
                            {
                                bData = null;
                            }
                        }

                        if (bData == null)
                        {
                            CurData.Article = card.Article;
                            if (!isWeight) CurData.QuantityBarcode = 1;
                        }

                        // For non-weight items this sets the pack quantity again from the barcode
                        // record, or to 1; weight items keep the value computed from the scan.
                        if (!isWeight) CurData.QuantityBarcode = bData != null && bData.Quantity.HasValue
                            ? Convert.ToDecimal(bData.Quantity)
                            : 1;

                        CurData.ShortName = card.ShortName;
                        CurData.Price = card.Price;
                        CurData.IsMarketingPrice = card.IsMarketingPrice;
                        CurData.IsWeight = isWeight;
                        CurData.MasurementId = card.MeasurementId;
                        if (isWeight) SetCurWeightQtyBC(quantity);

                        // Проверка цен
                        CheckPrice();

                        // Получение даты последнего смененния цены
                        if (res.Length > 5 && res[5] != null)
                        {
                            var priceHist = res[5] as SmtPriceDateSet;
                            Current.LastChangePrice = priceHist.Date;
                        }
                        else
                        {
                            Current.LastChangePrice = null;
                        }

                        if (PCTRModel.ProcData.IsByRemain)
                        {
                            // Stock is requested only when the process is set to work by remains.
                            // Whether or not it arrives, the flow goes on to the image, since the
                            // article is already known.
                            MainModel.GetRemainSRV(PCTRModel.BO, CurData.Article, (sndr2, res2) => {
                                if (res2 != null && res2.Length > 0 && res2[0] != null)
                                {
                                    var remain = res2[0] as SmtRemain;
                                    if (remain != null)
                                    {
                                        Current.RemainStart = remain.Remain;
                                        Current.ShowLevel = remain.ShowLevel;
                                        Current.IsInMatrix = remain.IsInMatrix;
                                    }

                                    TryLoadImage(OnGetBcData);
                                    return;
                                }

                                // Если остатка нет или он не загружен
                                // Так как у нас гарантированно получен артикул, то идем дальше
                                TryLoadImage(OnGetBcData);
                            });
                            return;
                        }

                        TryLoadImage(OnGetBcData);
                        return;
                    }

                    // Если смарта с сервером нет или связь неустойчивая, то результат будет null
                    bdata = MainModel.GetBCDataDB(barcode, true);
                    if (bdata == null)
                    {
                        AddUnknownArticle(bCode, OnGetBcData);
                        return;
                    }
                    AddIdentifiedArticle(bCode, barcode, isWeight, quantity, bdata, OnGetBcData);
                });
                return;
            }
            AddIdentifiedArticle(bCode, barcode, isWeight, quantity, bdata, OnGetBcData);
        }

        /// <summary>
        /// OnGetBcData is called exactly once on each path, after the image request finishes when
        /// images are enabled. The result in res1 is not checked.
        /// </summary>
        private void TryLoadImage(EventHandler<bool> OnGetBcData)
        {
            // Загрузить картинку, если предусмотрено в настройках 
            if (PCTRModel.ProcData.IsLoadImage)
            {
                MainModel.GetArticleImage(PCTRModel.BO, CurData.Article, (sndr1, res1) =>
                {
                    OnGetBcData.Invoke(null, true);
                });
            }
            else 
            {
                OnGetBcData.Invoke(null, true);
            }
        }

        /// <summary>
        /// The price and quantity fields are left as Empty set them, and the caller is told the
        /// article is not identified (false).
        /// </summary>
        private void AddUnknownArticleData(SmUnknownArticle artData, bool isWeight, EventHandler<bool> OnGetBcData)
        {
                CurData.IsWeight = isWeight;
                CurData.Article = artData.Article;
                CurData.SubArticle = artData.SubArticle;
                CurData.ShortName = artData.ShortName;
                CurData.IsMarketingPrice = false;

                Current.LastChangePrice = null;
                Current.ShowLevel = 0;
                Current.RemainStart = 0;
                Current.IsInMatrix = false;

                OnGetBcData.Invoke(null, false);
        }

        /// <summary>
        ///  Получить данные по шт-коду с сервера
        /// </summary>
        /// <param name="bCode">ШК</param>
        /// <param name="barcode">ШК в очищенном виде</param>
        /// <param name="isWeight">Весовой товар</param>
        /// <param name="quantity">Количество</param>
        /// <param name="OnGetBcData">Событие окончания получения данных</param>
        private void GetArticleByBarcodeSRV(string bCode, string barcode, bool isWeight, decimal quantity, EventHandler<bool> OnGetBcData)
        {
            MainModel.GetArticleByBarcodeSRV(barcode, PCTRModel.BO, true, delegate (object sndr, object[] res)
            {
                // Если возвращен результат - данные получены с сервера
                if (res != null && res.Length > 1 && res[0] != null && res[1] != null)
                {
                    AddArticleDataFromSRV(res, isWeight);

                    // Если смен цены нет, то сбрасываем вычисленное поданным локальной БД
                    var card = res[0] as SmtCardRecord1;
                    if (card != null)
                        CurData.IsMarketingPrice = card.IsMarketingPrice;

                    // Проверка цен
                    CurData.IsWeight = isWeight;
                    CheckPrice();

                    // Получение даты последнего смененния цены
                    if (res.Length > 5 && res[5] != null)
                    {
                        var priceHist = res[5] as SmtPriceDateSet;
                        Current.LastChangePrice = priceHist.Date;
                    }
                    else
                    {
                        Current.LastChangePrice = null;
                    }

                    // Загрузить картинку, если предусмотрено в настройках 
                    if (PCTRModel.ProcData.IsLoadImage)
                    {
                        MainModel.GetArticleImage(PCTRModel.BO, CurData.Article, (sndr1, res1) =>
                        {
                            OnGetBcData.Invoke(null, true);
                        });
                    }
                    else 
                    {
                        OnGetBcData.Invoke(null, true);
                    }
                    return;
                }

                // Если ничего не получено, то добавляем по данным локальной базы
                SmtBarCodeData bdata = MainModel.GetBCDataDB(barcode, true);
                if (bdata == null)
                {
                    AddUnknownArticle(bCode, OnGetBcData);
                    return;
                }
                AddIdentifiedArticle(bCode, barcode, isWeight, quantity, bdata, OnGetBcData);
            });
        }

        /// <summary>
        /// Добавить найденный товар
        /// </summary>
        /// <param name="bCode">продбарка</param>
        /// <param name="barcode">артикул</param>
        /// <param name="isWeight">весовой</param>
        /// <param name="quantity">колтчество</param>
        /// <param name="bdata">данные</param>
        /// <param name="OnGetBcData">действие при скане</param>
        private void AddIdentifiedArticle(string bCode, string barcode, bool isWeight, decimal quantity, SmtBarCodeData bdata, EventHandler<bool> OnGetBcData)
        {
            CurData.IsWeight = isWeight;
            if (isWeight)
            {
                // Weight quantity is handled by SetCurWeightQtyBC; other items take the pack
                // quantity from the barcode record.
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
            CurData.Country = bdata.Country;
            CurData.IsMarketingPrice = bdata.IsMarketingPrice;

            // Проверка цен
            CheckPrice();

            CurData.MasurementId = Convert.ToInt32(bdata.MasurementId);
            CheckInputArticleWeight();
            // Дата последнего изменения цены
            Current.ShowLevel = bdata.ShowLevel;
            Current.RemainStart = bdata.RemainStart;
            Current.IsInMatrix = bdata.IsInMatrix;
            // The last price change date comes from local data here, unlike the server path, which
            // takes it from the response.
            Current.LastChangePrice = MainModel.GetLastPriceDate(bdata.Article);

            OnGetBcData.Invoke(null, true);
        }

        /// <summary>
        /// Обработать неопознанный штихкод
        /// </summary>
        /// <param name="bCode">Штихкод</param>
        /// <param name="OnGetBcData">Действия после окончания</param>
        private void AddUnknownArticle(string bCode, EventHandler<bool> OnGetBcData)
        {
            // Если шт-кода нет в БД - очищаем данные и запоминаем неизвестный шт-код
            CurData.Article = string.Empty;
            CurData.SubArticle = string.Empty;
            CurData.QuantityBarcode = 1;
            CurData.ShortName = string.Empty;
            CurData.IsMarketingPrice = false;
            Current.LastChangePrice = null;

            // Recorded so that a later scan of the same code is answered from Unknowns without
            // asking the server again.
            PCTRModel.Unknowns.Add(new SmUnknownArticle(CurData.Barcode));

            OnGetBcData.Invoke(null, false);
        }

        /// <summary>
        /// Проверка корректности цены
        /// </summary>
        private void CheckPrice()
        {
            // Only a barcode with an embedded price is checked; a mismatch plays the error sound
            // and clears IsValidPrice. It never sets the flag back to true.
            if (Current.PriceBC.HasValue &&
                Convert.ToDecimal(Current.PriceBC) != CurData.Price)
            {
                ServiceFunc.PlayError();
                Current.IsValidPrice = false;
            }
        }
    }
}
