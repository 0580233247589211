using System;
using System.Collections.Generic;
using System.Linq;
using DraneRex.Core;
using DraneRex.Dialogs;
using DraneRex.Objects;
using DraneRex.Server;

namespace DraneRex.PORD
{
    /// <summary>
    /// Work on a pre-order: the goods cards found on the server (by barcode, article or part of the name), the lines of
    /// the pre-order with their quantities and sum, the end of the pre-order.
    /// </summary>
    public class PORDProcModel : PROCProcModel
    {
        public PORDModel PORDModel { get; private set; }
        /// <summary>Число карточек, найденных последним поиском (GetCardsSRV)</summary>
        public int CountCards { get; private set; }

        public PORDProcModel(PORDModel model)
            : base(model, null)
        {
            PORDModel = model;
        }

        /// <summary>
        /// Asks the server (PreOrderBO.GetCards) for at most count cards matching findStr from the startPos-th on, with
        /// their stocks, properties and promotion dates; onCompleted gets them (an empty list when none or on an error,
        /// which is reported). CountCards is the number of all the cards found.
        /// </summary>
        public void GetCardsSRV(string findStr, int count, int startPos, EventHandler<List<SmtCardRecordPORD>> onCompleted)
        {
            MainModel.TryConnectServer(true, (sndr, isConnected) =>
            {
                if (!isConnected)
                {
                    onCompleted(this, new List<SmtCardRecordPORD>());
                    return;
                }
                ModalWorker.Run<string, object[]>("Поиск товара", findStr, (s, ev) =>
                {
                    ev.Result = TerminalNetConnector.ExecuteBO(PORDModel.BO, "GetCards",
                        new Type[] { typeof(int), typeof(SmtCardRecordPORD[]), typeof(SmtStocks[]), typeof(SmtCardProperties[]), typeof(DateTime[]) },
                        MainModel.UserData.LocationId, ev.Argument, startPos, count);
                }, (s, ev) =>
                {
                    var cards = new List<SmtCardRecordPORD>();
                    if (ev.Error != null || ev.Result == null || ev.Result[0] == null)
                    {
                        ErrorHandler.Report(ev.Error ?? new BaseException("Ошибка поиска товара на сервере"), (s1, r) => onCompleted(this, cards));
                        return;
                    }
                    CountCards = Convert.ToInt32(ev.Result[0]);
                    var found = ev.Result[1] as SmtCardRecordPORD[] ?? new SmtCardRecordPORD[0];
                    var stocks = ev.Result[2] as SmtStocks[] ?? new SmtStocks[0];
                    var props = ev.Result[3] as SmtCardProperties[] ?? new SmtCardProperties[0];
                    var dates = ev.Result[4] as DateTime[] ?? new DateTime[0];
                    for (int i = 0; i < found.Length; i++)
                    {
                        found[i].SetAdditionalParam(i < dates.Length ? dates[i] : DateTime.MinValue,
                            props.Where(p => p.Article == found[i].Article).ToArray(), stocks.FirstOrDefault(x => x.Article == found[i].Article));
                        cards.Add(found[i]);
                    }
                    onCompleted(this, cards);
                });
            });
        }

        /// <summary>A card chosen for the pre-order, as its line (the line already ordered when there is one)</summary>
        public PORDSpecRow ChooseCard(SmtCardRecordPORD card)
        {
            PORDModel.SaveCardDB(card);
            PORDSpecRow row = PORDModel.GetSpecRow(card.Article);
            row.Props = MainModel.GetProps(card.Article);
            return row;
        }

        public List<PORDSpecRow> GetSpec()
        {
            return PORDModel.GetSpec();
        }

        /// <summary>
        /// Sets the quantity of a line (zero removes it from the pre-order); a negative quantity is refused.
        /// </summary>
        public bool SetQuantity(PORDSpecRow row, decimal quantity)
        {
            if (quantity < 0)
                return false;
            PORDModel.SetQuantity(row, quantity);
            return true;
        }

        /// <summary>Число строк предзаказа</summary>
        public string GetOrderPos()
        {
            return GetSpec().Count.ToString();
        }

        /// <summary>Сумма предзаказа</summary>
        public string GetOrderSum()
        {
            return GetSpec().Sum(r => r.Price * r.Quantity).ToPriceStr();
        }

        public DateTime CloseProc()
        {
            return PORDModel.CloseJob();
        }
    }
}
