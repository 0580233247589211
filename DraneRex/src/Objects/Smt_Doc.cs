/*
 * Common document row used to pick a document for a process, plus the display properties the
 * selection list binds to. Settable properties hold the data, and the strings start empty so
 * labels show no null. Computed getters rebuild the captions, pictures and color on every read.
 * SmtDocEx.ConvertTo fills one of these from a server search result.
 */
using System;
using DraneRex.Core;
using Xamarin.Forms;

namespace DraneRex.Objects
{
    /// <summary>
    /// Документ, выбираемый для процесса (заказ, перемещение, УПД, упаковочный лист): общая часть
    /// Smt_OR, Smt_OC, Smt_MARK, Smt_DocPK, Smt_CQ и строка списка DocSelectDlg.
    /// </summary>
    public class Smt_Doc
    {
        protected bool _isChecked;
        protected bool _isEnabled;
        protected Color _backColor;

        public string ID { get; set; } = string.Empty;
        /// <summary>Тип документа: OR, IW, OC, SO, WE, UI, …</summary>
        public string DocType { get; set; } = string.Empty;
        /// <summary>Состояние документа (DocState)</summary>
        public int DocState { get; set; }
        public DateTime CreatedAt { get; set; }
        public int ClientID { get; set; }
        public string ClientName { get; set; } = string.Empty;
        public decimal DocSum { get; set; }
        public decimal TotalSum { get; set; }
        public string DocSupplID { get; set; } = string.Empty;
        public string SupplierInvoice { get; set; } = string.Empty;
        public DateTime SupplyDate { get; set; }
        public string SupplyTime { get; set; } = string.Empty;
        public int LocID { get; set; }
        public string LocName { get; set; } = string.Empty;
        public string LocFromName { get; set; } = string.Empty;
        public string LocToName { get; set; } = string.Empty;

        /// <summary>
        /// Formats CreatedAt through ServiceFunc.DateTimeToStr each time it is read, so later edits
        /// to CreatedAt show up at once.
        /// </summary>
        public string CreatedAtStr
        {
            get { return ServiceFunc.DateTimeToStr(CreatedAt); }
        }

        #region DocSelectDlg
        /// <summary>
        /// The Is* checks compare DocType exactly and case-sensitively, so "or" or " OR" matches
        /// none of them.
        /// </summary>
        public bool IsOR { get { return DocType == "OR"; } }
        public bool IsNotOR { get { return !IsOR; } }
        public bool IsIW { get { return DocType == "IW"; } }
        public bool IsOC { get { return DocType == "OC"; } }
        public bool IsSO { get { return DocType == "SO"; } }

        public Color BackColor
        {
            // Every row returns the same edit color from BaseControl, whatever its state or type.
            get { return Controls.BaseControl.EditColor; }
        }

        public double ImageSize
        {
            // The picture size is twice the text height, e.g. a text height of 20 gives 40.
            get { return Droid.MainActivity.BaseControl.TextHeight * 2; }
        }

        /// <summary>
        /// The document kind's picture, as Sm_PROCInfo shows it for the process of that kind.
        /// </summary>
        public ImageSource DocImage
        {
            get
            {
                // Only OR, IW, OC and SO have a picture. Its file name comes from the type, e.g.
                // OC gives doc_OC.png, and the implicit string conversion turns it into an
                // ImageSource. Any other type returns null.
                if (IsOR || IsIW || IsOC || IsSO)
                    return "doc_" + DocType + ".png";
                return null;
            }
        }

        public ImageSource StatusImage
        {
            // The int is cast straight to the DocState enum; a C# enum cast never fails, so a
            // number with no matching member still reaches GetImageSource.
            get { return ServiceFunc.GetImageSource((DocState)DocState); }
        }

        public string ClientNameStr
        {
            // The label text is fixed, whatever DocType is.
            get { return "поставщик:   " + ClientName; }
        }

        public string SumStr
        {
            // A zero or negative sum gives an empty string, so that line stays blank. For example,
            // 0 gives "", while 1250.5 gives the label followed by the ToPriceStr output.
            get { return DocSum > 0 ? "сумма:    " + ServiceFunc.ToPriceStr(DocSum) : string.Empty; }
        }

        public string LocFromStr
        {
            get { return "отправитель:   " + LocFromName; }
        }

        public string LocToStr
        {
            get { return "получатель:   " + LocToName; }
        }

        /// <summary>
        /// Supply date with the time appended when SupplyTime holds a positive number of minutes.
        /// </summary>
        public string ShipingDateTimeStr
        {
            get
            {
                // An unset date (DateTime.MinValue, the default in a new Smt_Doc) gives an empty
                // caption with no label.
                if (SupplyDate == DateTime.MinValue)
                    return string.Empty;
                string str = ServiceFunc.DateToStr(SupplyDate);
                int time;
                // SupplyTime is text, and only a value that parses to a positive number of minutes
                // appends a time. For example, "570" appends IntToTimeStr(570), while "0", "" or
                // non-numeric text leave just the date.
                if (ServiceFunc.TryParseInt(SupplyTime, out time) && time > 0)
                    str += " в " + ServiceFunc.IntToTimeStr(time);
                // Only OR gets the delivery label; every other type, including IW, OC and SO, gets
                // the shipment label.
                return (IsOR ? "поставка:    " : "отгрузка:    ") + str;
            }
        }
        #endregion

        /// <summary>
        /// Returns only the number, so a control that shows the object without a template lists its
        /// ID.
        /// </summary>
        public override string ToString()
        {
            return ID;
        }
    }
}
