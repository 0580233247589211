namespace DraneRex.ORCV
{
    /// <summary>
    /// Статус заказов поставщику в фильтре документов приёма (значения ORState фильтра)
    /// </summary>
    public enum ScORCVStatus
    {
        Ordered = 0,
        Accepted = 1,
        All = 2
    }
}
