namespace DraneRex.RALLEMEX
{
    /// <summary>
    /// Data half of the sales-floor job (RALLEMEXLogModel.cs holds its display half): the job's options as STJobRALLEMEX keeps them.
    /// </summary>
    public partial class Smt_RALLEMEXJob
    {
        /// <summary>Контроль места товара на планограмме</summary>
        public bool IsPlaceControl { get; set; }
        /// <summary>Загружать изображения товаров</summary>
        public bool IsLoadImage { get; set; }
    }
}
