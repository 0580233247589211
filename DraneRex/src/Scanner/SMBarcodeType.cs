namespace DraneRex.Scanner
{
	/// <summary>
	/// Вид штрихкода по его содержимому.
	/// </summary>
	public enum SMBarcodeType
	{
		/// <summary>Не распознан (в том числе EAN с неверной контрольной цифрой).</summary>
		Invalid,
		/// <summary>Иной код товара.</summary>
		Normal,
		EAN8,
		EAN13,
		/// <summary>Весовой штрихкод с префиксом из настроек сервера.</summary>
		Weight,
		/// <summary>Весовой штрихкод дополнительной структуры (18, 20 или 12 цифр).</summary>
		WeightUser,
		/// <summary>Код товара со сроком годности.</summary>
		ShelfLife,
		/// <summary>Код товара со сроком годности и партией.</summary>
		ShelfLifeParty,
		/// <summary>Код маркировки пачки табака.</summary>
		TobaccoItem,
		/// <summary>Код маркировки блока табака.</summary>
		TobaccoBlock,
		/// <summary>Код маркировки GS1 DataMatrix.</summary>
		GS1,
		/// <summary>Старая алкогольная акцизная марка, PDF417, 68 символов.</summary>
		EgaisPdf417,
		/// <summary>Новая алкогольная акцизная марка, DataMatrix, 150 символов.</summary>
		EgaisMarkCode,
		/// <summary>Серия и номер алкогольной марки.</summary>
		EgaisMarkSer,
		/// <summary>Код упаковки алкоголя (18 или 26 символов).</summary>
		EgaisBox,
		/// <summary>Штрихкод документа ("OR|...").</summary>
		Doc
	}
}
