namespace DraneRex.Objects
{
    /// <summary>
    /// Тип карточки товара (STCard.DataType)
    /// </summary>
    public enum SmtCardType
    {
        /// <summary>товар</summary>
        Thing = 0,
        /// <summary>упаковка</summary>
        Packing = 1
    }
}
