namespace DraneRex.Objects
{
	/// <summary>
	/// Префикс весового штрихкода и длина штрихкода с этим префиксом (таблица STBarDef).
	/// </summary>
	public class SmtBCParam
	{
		public string Prefix { get; set; }
		public int Len { get; set; }
	}
}
