using DraneRex.Objects;

namespace DraneRex.MARK
{
	/// <summary>
	/// Строка спецификации ТСД в алко программах
	/// </summary>
	public class MARKSpecRow : PROCSpecRow
	{
		/// <summary>
		/// Adds nothing to PROCSpecRow.
		/// </summary>
		public MARKSpecRow() : base()
		{
		}
	}
}
