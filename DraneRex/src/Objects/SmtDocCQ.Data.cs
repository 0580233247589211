using System;

namespace DraneRex.Objects
{
	/// <summary>
	/// Поля соглашения о поставке (SmtDocCQ в SmtDoc.cs).
	/// </summary>
	public partial class SmtDocCQ
	{
		private string _id;
		private DateTime _createDat;
		private int _docState;
		private int _clientID;
		private string _clientName;
		private string _idCO;
		private string _numCO;
		private int _contractType;
		private bool _selected;
	}
}
