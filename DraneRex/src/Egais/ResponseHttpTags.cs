namespace DraneRex.Egais
{
	/// <summary>
	/// Ответные XML-тэги от УТМ ЕГАИС.
	/// </summary>
	public sealed class ResponseHttpTags
	{
		/// <summary>
		/// These names mirror the literal tags that the decoding methods search for by local name.
		/// </summary>
		public const string TagA = @"A";
		public const string TagDate = @"date";
		public const string TagError = @"error";
		public const string TagTicketId = @"ticketId";
		public const string TagUrl = @"url";
	}
}
