/*
 * Order document that extends Smt_Doc with customer contact and delivery details. It builds
 * labelled display strings for the delivery time, the client and the delivery location from these
 * and inherited fields.
 */
using DraneRex.Core;
using System;

namespace DraneRex.Objects
{
    public class Smt_OC : Smt_Doc
    {
        public string OrderNum { get; set; }
        public string Phone { get; set; }
        public string Email { get; set; }
        public string FullName { get; set; }
        public string DeliveryAddress { get; set; }
        public string DeliveryTimeCommentary { get; set; }
        public bool DeliveryType { get; set; }

        private string DateTimeStr
        {
            get
            {
                var str = string.Empty;

                // An unset SupplyDate gives an empty string. SupplyTime is appended after ' в '
                // only when it parses to a positive number; otherwise the date stands alone.
                if (SupplyDate != DateTime.MinValue)
                {
                    str = ServiceFunc.DateToStr(SupplyDate);
                    var time = 0;
                    if (!ServiceFunc.TryParseInt(SupplyTime, out time))
                        time = 0;

                    if (time > 0)
                    {
                        str = str + " в " + ServiceFunc.IntToTimeStr(time);
                    }
                }

                return str;
            }
        }

        public string DeliveryDateTimeStr
        {
            get
            {
                var str = DateTimeStr;
                // The prefix is added only when a date exists, so an empty result stays empty.
                if (!string.IsNullOrEmpty(str))
                {
                    str = "поставка:    " + str;
                }
                return str;
            }
        }

        public string ClientNameStr
        {
            get
            {
                // OR documents show the delivery location instead of the client name.
                if (DocType == "OR")
                    return "поставка в:   " + LocName;

                return "клиент:   " + ClientName;
            }
        }

        public string LocNameStr
        {
            get
            {
                return "поставка в:   " + LocName;
            }
        }
    }
}
