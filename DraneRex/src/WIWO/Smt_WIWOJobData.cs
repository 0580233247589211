namespace DraneRex.WIWO
{
    /// <summary>
    /// Data half of Smt_WIWOJob (Smt_WIWOJob.cs holds the display half): the STJobWIWO columns of
    /// the count's header and the cached objects built from them.
    /// </summary>
    public partial class Smt_WIWOJob
    {
        Smt_Operation _oper;
        Objects.SmtProductZone _zone;
        Smt_PriceType _priceType;
        Objects.Smt_Client _client;

        /// <summary>Системная операция подсчёта (Smt_Operation.ID)</summary>
        public int OperID { get; set; }
        public string OperName { get; set; } = string.Empty;
        /// <summary>Пользовательская операция; -1 - нет</summary>
        public int UserOp { get; set; } = -1;
        public string UserOpName { get; set; } = string.Empty;
        /// <summary>Вид цены; -1 - не задан</summary>
        public int PriceTypeID { get; set; } = -1;
        public string PriceTypeName { get; set; } = string.Empty;
        /// <summary>Контрагент; -2 - не задан</summary>
        public int ClientID { get; set; } = -2;
        public string ClientName { get; set; } = string.Empty;
        /// <summary>Цех (зона производства); -1 - не задан</summary>
        public int ZoneID { get; set; } = -1;
        public string ZoneName { get; set; } = string.Empty;
        /// <summary>Место хранения назначения перемещения; -2 - не задано</summary>
        public int LocToID { get; set; } = -2;
        public string LocToName { get; set; } = string.Empty;
        /// <summary>Номер заказа клиента (операция -2)</summary>
        public string OrderNum { get; set; } = string.Empty;
        /// <summary>Номер документа, созданного сервером по переданному подсчёту</summary>
        public string ProcessID { get; set; } = string.Empty;

        /// <summary>Перемещение с указанием места хранения назначения</summary>
        public bool WithLocTo { get { return LocToID != -2; } }
    }
}
