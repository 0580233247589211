/*
 * Shipment-job data helpers that format the delivery date and time, interpret the stored document
 * state and build the counterparty text, treating document type "OC" as a client order.
 */
using System;

using DraneRex.Objects;
using DraneRex.Core;

namespace DraneRex.ORSH
{
    public partial class Smt_ORSHJob : Smt_Job
    {
        /// <summary>
        /// Строка с датой и временем доставки
        /// </summary>
        public string ShipingDateTimeStr
        {
            get 
            {
                string timeStr = string.Empty;
                // With no supply date the result stays empty, which DeliveryTimeStr replaces with
                // "Не задано".
                if (SupplyDate != DateTime.MinValue)
                {
                    timeStr = SupplyDate.DateToStrShort();
                    // A SupplyTime that cannot be parsed as an integer is shown as time 0 rather
                    // than failing.
                    if (!ServiceFunc.TryParseInt(SupplyTime, out int time))
                        time = 0;
                    timeStr += " " + time.IntToTimeStr();
                }
                return timeStr;
            }
        }
        /// <summary>
        /// Сообщение о сроке прибытия заказа от клиента
        /// </summary>
        public string DeliveryTimeStr
        {
            get
            {
                string timeStr = ShipingDateTimeStr;
                if(string.IsNullOrEmpty(timeStr))
                    return "Не задано";
                return timeStr;
            }
        }

        /// <summary>
        /// Состояние документа
        /// </summary>
        public DocState State
        {
            // The integer DocState member is cast straight to the enum. Inside this class the name
            // DocState refers to that member, which is why IsOCAccepted spells out the enum with
            // its full namespace.
            get => (DocState)DocState;
        }
        /// <summary>
        /// Заказ от клиента подтвержден
        /// </summary>
        public bool IsOCAccepted
        {
            get => State == DraneRex.Core.DocState.Accepted && DocType == "OC";
        }

        /// <summary>
        /// Контрагент
        /// </summary>
        public string ClientNameFull
        {
            get
            {
                if (DocType == "OC")
                    return ClientName;
                else
                    return $"{ClientName}\n(поставка в {LocIDOR} {LocNameOR})";
            }
        }
    }
}
