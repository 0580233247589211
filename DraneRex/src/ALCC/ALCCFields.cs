using System;
using System.Collections.Generic;
using SQLite;

namespace DraneRex.ALCC
{
    /// <summary>Data part of ALCCLogRow: the codes of the mark and, in order mode, the order quantities of its article.</summary>
    public partial class ALCCLogRow
    {
        public string AlcCode { get; set; }
        public string CodePDF417 { get; set; }
        public string QRCode { get; set; }
        public string UTMResult { get; set; }
        public bool IsPack { get; set; }
        public bool IsByOR { get; set; }
        public decimal QuantityPack { get; set; }
        public decimal QuantityLog { get; set; }
        public decimal QuantityDocOR { get; set; }
        public decimal QuantityReceivedOR { get; set; }
        public decimal QuantityQuantityDeviationOR { get; set; }
        public decimal QuantityWE { get; set; }
    }

    /// <summary>Data part of Smt_ALCCJob: the columns of STJobALCC and the waybill loaded with the job.</summary>
    public partial class Smt_ALCCJob
    {
        public string BornInTTN { get; set; }
        public int GLIDTTN { get; set; }
        public string FSRARID { get; set; }
        public bool IsInputQr { get; set; }
        public int CheckMarkTypeByUTM { get; set; }
        public bool IsIncludeOnlyValidMark { get; set; }
        /// <summary>Заказ поставщику (null - подсчёт не по заказу)</summary>
        public string ORID { get; set; }
        /// <summary>Накладная поставщика (null - без накладной)</summary>
        public string WEID { get; set; }

        [Ignore] public DateTime SupplyDate { get; set; }
        [Ignore] public string SupplyTime { get; set; }
        [Ignore] public SmtDocTTN TTNHeader { get; set; }
        [Ignore] public List<Smt_SpecTTN> TTNSpec { get; set; }
        /// <summary>Каждому артикулу ТТН соответствует один алкокод и наоборот</summary>
        [Ignore] public bool IsTTNUniqueArtAlccode { get; set; }
        [Ignore] public string MsgTTNUniqueArtAlccode { get; set; }
    }

    /// <summary>Data part of ALCCORRow: a line of the supplier order with the counted quantity.</summary>
    public partial class ALCCORRow
    {
        bool _selected;

        public string Article { get; set; }
        public string ShortName { get; set; }
        public decimal Quantity { get; set; }
        public decimal QuantityScan { get; set; }
        public decimal QuantityReceived { get; set; }
        public decimal QuantityDeviation { get; set; }
        public decimal QuantityWE { get; set; }
    }

    /// <summary>Data part of ALCCSpecRow: an alcohol code of the count, with what the waybill holds of it.</summary>
    public partial class ALCCSpecRow
    {
        bool _selected;

        public string AlcCode { get; set; }
        public string AlcName { get; set; }
        /// <summary>Подсчитано всего</summary>
        public int AlcCount { get; set; }
        /// <summary>Подсчитано поштучно (по маркам, не упаковками)</summary>
        public int UnitCount { get; set; }
        public int CountTTN { get; set; }
        /// <summary>Марок алкокода в ТТН</summary>
        public int CountTTNPDF { get; set; }
        public bool IsByTTN { get; set; }

        /// <summary>
        /// By a waybill: green when the count meets the waybill's quantity, gold when over it, turquoise when
        /// partly counted; otherwise (and without a waybill) the edit color.
        /// </summary>
        public Xamarin.Forms.Color RowColor
        {
            get
            {
                if (!IsByTTN)
                    return Controls.BaseControl.EditColor;
                if (AlcCount == CountTTN)
                    return Xamarin.Forms.Color.PaleGreen;
                if (AlcCount > CountTTN)
                    return Xamarin.Forms.Color.Gold;
                return AlcCount > 0 ? Xamarin.Forms.Color.PaleTurquoise : Controls.BaseControl.EditColor;
            }
        }

        public int QuantityesLayoutWidth => Convert.ToInt32(Droid.MainActivity.BaseControl.ScreenWidth * 0.48);
    }

    /// <summary>Data part of ALCCContinueModel: the model of the job it shows.</summary>
    public partial class ALCCContinueModel
    {
        public ALCCModel ALCCModel { get; set; }
    }
}
