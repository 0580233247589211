namespace DraneRex.Core
{
	/// <summary>
	/// Состояние документа на сервере приложений.
	/// </summary>
	public enum DocState
	{
		Cancelled = -1,
		Draft = 0,
		Store = 1,
		Accepted = 3
	}
}
