namespace DraneRex.Objects
{
    /// <summary>
    /// Основание сессии (по каким товарам загружаются данные); значение хранится в Smt_Job.JobBase и передаётся серверу.
    /// </summary>
    public enum SmJobBase
    {
        Invalid = -1,
        /// <summary>по группам товаров</summary>
        ByClassifs = 0,
        /// <summary>по группам товаров с параметрами</summary>
        ClassifsWPrms = ByClassifs,
        /// <summary>по номенклатурам</summary>
        ByMatrixClassifs = 1,
        Matrixs = ByMatrixClassifs,
        /// <summary>по зонам инвентаризации планограммы</summary>
        ByInventoryZones = 2,
        /// <summary>по элементам планограммы</summary>
        ByPGUnits = 3,
        /// <summary>все товары</summary>
        All = 4,
        /// <summary>по предыдущим данным</summary>
        ByOldData = 5,
        /// <summary>без загрузки товаров: запросы к серверу по мере работы</summary>
        OnLine = 8,
        SmtClassifGoodsHelp = OnLine,
        /// <summary>по соглашениям о поставке</summary>
        ByDocsCQ = 9
    }
}
