namespace DraneRex.DataFile
{
	/// <summary>
	/// Строка файла обмена, читаемая из полей через ';'.
	/// </summary>
	public interface IGetSplittedData
	{
		/// <summary>
		/// Заполняет запись из строки файла; rowNum - номер строки для сообщения об ошибке.
		/// </summary>
		void GetData(string rowValue, int rowNum);
	}

	/// <summary>
	/// Строка файла обмена, записываемая полями через ';'.
	/// </summary>
	public interface ISetSplittedData
	{
		/// <summary>
		/// Строка файла с заданным разделителем дробной части.
		/// </summary>
		string SetData(char decDevider);
	}
}
