namespace DraneRex.Scanner
{
	/// <summary>
	///     Содержит константы, описывающие различные форматы штрих-кодов.
	/// </summary>
	public class BarcodeFormat
	{
		#region Constants

		/// <summary>
		///     Штрих-код на упаковку товара (EAN-8)
		/// </summary>
		public const int EAN8Length = 8;

		/// <summary>
		///     Штрих-код на упаковку товара (EAN-13)
		///     или код покупателя (читается со старых карт лояльности),
		///     или код карты лояльности.
        ///     Или код пачки табака.
		/// </summary>
		public const int EAN13Length = 13;

		/// <summary>
		/// Штрих-код на упаковку Бутылка (код КМ).
		/// </summary>
		public const int EgaisBox18Length = 18;

		/// <summary>
		/// Штрих-код на упаковку Бутылка (код АМ).
		/// </summary>
		public const int EgaisBox26Length = 26;

		/// <summary>
		///     Штрих-код на акцизную марку бутылки алкогольной продукции.
		/// </summary>
		public const int EgaisMarkLength = 150;

		/// <summary>
		///     Штрих-код pdf-417 на акцизную марку бутылки алкогольной продукции.
		/// </summary>
		public const int EgaisPdf417Length = 68;

		/// <summary>
		///     Штрих-код на продукцию с указанным сроком годности.
		/// </summary>
		public const int ShelfLifeLength = 24;

		/// <summary>
		///     Штрих-код на продукцию с партионным учетом и сроком годности
		/// </summary>
		public const int ShelfLifePartyLength = 29;

		/// <summary>
		///     Штрих-код на блоке сигарет.
		///     Штриход состоит из кода товара (EAN-13), количества (2 ЧИСЛО) и
		///     кода сигарет в блоке.
		/// </summary>
		public const int TobaccoBlock1Length = 25;

		/// <summary>
		///     Штрих-код на блоке сигарет.
		///     Штриход состоит из кода товара (EAN-13), партии (6 ЧИСЛО), количества (2 ЧИСЛО) и
		///     кода сигарет в блоке.
		/// </summary>
		public const int TobaccoBlock2Length = 29;

		/// <summary>
		///     Штрих-код на блоке сигарет.
		///     Штриход состоит из кода товара (штрихкод сигарет), партии (6 ЧИСЛО) и количества (10 ЧИСЛО).
		/// </summary>
		public const int TobaccoBlock3Length = 35;

		/// <summary>
		///     Штрих-код на блоке сигарет.
		///     Штриход состоит из кода товара (штрихкод сигарет), партии (6 ЧИСЛО) и количества (12 ЧИСЛО).
		/// </summary>
		public const int TobaccoBlock4Length = 41;

		/// <summary>
		///     Штрих-код на пачку сигарет.
		/// </summary>
		public const int TobaccoItemLength = 29;

		/// <summary>
		///     Штрих-код на пачку сигарет.
		/// </summary>
		public const int TobaccoItem2Length = 21;

		/// <summary>
		///     Штрих-код с весом (Англия).
		/// </summary>
		public const int Weight18Length = 18;

		/// <summary>
		///     Префикс ключа в весовом штрих-коде (Польша).
		/// </summary>
		public const int Weight20KeyLength = 8;

		/// <summary>
		///     Штрих-код с весом (Польша).
		/// </summary>
		public const int Weight20Length = 20;

		/// <summary>
		///     Длина веса в весовом штрих-коде (Польша).
		/// </summary>
		public const int Weight20WeightLength = 5;

		/// <summary>
		///     Префикс ключа весового штрихкода.
		///     (Параметр "Структура весового штрих-кода" равен
		///     "Дополнительные параметры товара").
		/// </summary>
		public const int WeightBarcodeKeyLength = 7;

		/// <summary>
		///     Весовой штрих v1.
		///     (Параметр "Структура весового штрих-кода" равен
		///     "Дополнительные параметры товара").
		/// </summary>
		public const int WeightBarcodeLength = 12;

		#endregion Constants
	}
}
