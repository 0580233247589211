using System;

namespace DraneRex.Objects
{
	/// <summary>
	/// Накладная на перемещение с сервера (для подсчёта марок): шапка и строки с кодами маркировки.
	/// Порядок параметров конструктора - порядок полей записи.
	/// </summary>
	[Serializable]
	public class SmtDocIW
	{
		public SmtDocIW(string docID, decimal docSum, DateTime createDate, int status, int locToID, string locToName, SmtSpecWE[] specification)
		{
			DocID = docID;
			DocSum = docSum;
			CreateDate = createDate;
			Status = status;
			LocToID = locToID;
			LocToName = locToName;
			Specification = specification;
		}

		public string DocID { get; private set; }
		public decimal DocSum { get; private set; }
		public DateTime CreateDate { get; private set; }
		public int Status { get; private set; }
		public int LocToID { get; private set; }
		public string LocToName { get; private set; }
		public SmtSpecWE[] Specification { get; set; }
	}
}
