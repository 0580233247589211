using System;

namespace DraneRex.Objects
{
    /// <summary>
    /// Data half of the process rows (PROCData.cs holds the visual half). The names are the
    /// columns the processes read from their ST* tables with sqlite-net.
    /// </summary>
    public partial class PROCDataRow
    {
        public int NumRow { get; set; }
        public string Article { get; set; } = string.Empty;
        public string SubArticle { get; set; } = string.Empty;
        public string ShortName { get; set; } = string.Empty;
        public decimal Price { get; set; }
        /// <summary>Тип карточки (SmtCardType: товар, упаковка)</summary>
        public int CardType { get; set; }
        public int MasurementId { get; set; }
        public string Country { get; set; } = string.Empty;
        public bool IsMarked { get; set; }
        public bool IsNonMarkRemain { get; set; }
        public bool IsOSU { get; set; }
        public bool IsAlcohol { get; set; }
        public bool IsMarketingPrice { get; set; }
        public decimal RemainStart { get; set; }
        public decimal RemainCurrent { get; set; }
    }

    public partial class PROCLogRow
    {
        protected bool _isShowCheck;
        protected bool _isSelect;

        public string Barcode { get; set; } = string.Empty;
        /// <summary>Количество в одном штрихкоде (упаковке)</summary>
        public decimal QuantityBarcode { get; set; }
        /// <summary>Количество считываний</summary>
        public decimal QuantityReading { get; set; }
        public decimal QuantityDoc { get; set; }
        public DateTime TimeScan { get; set; }
        public DateTime TimeFitness { get; set; }
        public string Comment { get; set; } = string.Empty;
        public bool IsPersist { get; set; }
        public virtual bool IsCurrent { get; set; }
        public bool IsWeight { get; set; }
        public string DocPK { get; set; } = string.Empty;
        public int IdPK { get; set; }
        public string Mark { get; set; } = string.Empty;
        public string AlcoMark { get; set; } = string.Empty;

    }

    public partial class PROCSpecRow
    {
        protected bool _selected;

        /// <summary>Код строки: артикул, а для неизвестного товара штрихкод</summary>
        public string GoodsID { get; set; } = string.Empty;
        /// <summary>Количество по документу (списку)</summary>
        public decimal Quantity { get; set; }
        /// <summary>Отсканированное количество</summary>
        public decimal QuantityScan { get; set; }
        public int DisplayItem { get; set; }
    }
}

namespace DraneRex.Objects
{
    /// <summary>Data half of Smt_MARK (PROCData.cs): the marking document a MARK job is made from.</summary>
    public partial class Smt_MARK
    {
        public string DocBaseID { get; set; } = string.Empty;
        public int LocToID { get; set; }
        public bool IsCreateBeforeUPD { get; set; }
    }

    /// <summary>Data half of Smt_Location (PROCData.cs): a row of STStoreLocations.</summary>
    public partial class Smt_Location
    {
        bool _selected;

        public int ID { get; set; }
        public string Name { get; set; } = string.Empty;
        public int IDClass { get; set; }
        public int LocType { get; set; }
        public int ParentLoc { get; set; }
    }

    /// <summary>Data half of Smt_Barcode (PROCData.cs): a barcode of an article; Quantity -1 is a weight barcode.</summary>
    public partial class Smt_Barcode
    {
        bool _isCurrent;

        public int Type { get; set; }
        public string Barcode { get; set; } = string.Empty;
        public decimal Quantity { get; set; }
    }

    /// <summary>Data half of ListItem (PROCData.cs).</summary>
    public partial class ListItem
    {
        readonly object _value;
        readonly string _description;
        bool _selected;
        bool _isChecked;
    }
}
