namespace DraneRex.ORCV
{
    /// <summary>
    /// Заказ группы и количество товара в нём (строка запроса ORCVProcModel.GetOrdersNum)
    /// </summary>
    public class Smt_ORQty
    {
        public string ID { get; set; }
        public decimal Quantity { get; set; }
    }
}
