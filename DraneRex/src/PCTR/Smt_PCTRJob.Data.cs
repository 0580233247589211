namespace DraneRex.PCTR
{
    /// <summary>
    /// Data half of the price-check job (Smt_PCTRJob.cs holds the display half): the job's options as STJobPCTR keeps them.
    /// </summary>
    public partial class Smt_PCTRJob
    {
        /// <summary>Контроль места товара по планограмме</summary>
        public bool IsPGPlaceControl { get; set; }
        /// <summary>Загружать изображения товаров</summary>
        public bool IsLoadImage { get; set; }
        /// <summary>Запрашивать остаток и уровень выкладки при сканировании</summary>
        public bool IsByRemain { get; set; }
    }
}
