using System;

namespace DraneRex.Egais
{
	/// <summary>
	/// Запрос в УТМ ЕГАИС о состоянии марок (QueryFilter); ответ разбирает DecodeQueryFilterReply.
	/// </summary>
	public class EgaisXmlDocWriterQueryFilter : EgaisXmlDocWriter
	{
		private const string TagQueryFilter = "QueryFilter";
		private const string TagMarkCodes = "MarkCodes";
		private const string TagMarkCode = "MarkCode";

		/// <summary>
		/// Добавляет в документ запрос по кодам марок. Вызывается после AppendRootDoc.
		/// </summary>
		public void AppendQueryFilter(string[] markCodes)
		{
			if (markCodes == null || markCodes.Length == 0)
				throw new ArgumentNullException("markCodes");
			if (Document == null)
				throw new InvalidOperationException("Перед AppendQueryFilter нужен AppendRootDoc");

			var queryFilter = CreateElementNS(TagQueryFilter);
			var marks = CreateElementNS(TagMarkCodes);
			foreach (string markCode in markCodes)
				marks.AppendChild(CreateElementSimpleNS(TagMarkCode, markCode));
			queryFilter.AppendChild(marks);
			Document.AppendChild(queryFilter);
		}
	}
}
