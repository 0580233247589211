/*
 * Serializable header of a supplier order from the server. The setters are private, so only the
 * constructor fills the properties, and its arguments must follow the record's field order.
 */
using System;

namespace DraneRex.Objects
{
	/// <summary>
	/// Заказ поставщику с сервера: шапка заказа. Порядок параметров конструктора - порядок полей записи.
	/// </summary>
	[Serializable]
	public class SmtDocOR
	{
		/// <summary>
		/// Id is the order number as a string, while ClientID and LocID are numeric keys, each
		/// paired with a display name.
		/// </summary>
		public SmtDocOR(string id, DateTime createdAt, int docState, int clientID, string clientName, int locID, string locName, decimal sum)
		{
			Id = id;
			CreatedAt = createdAt;
			DocState = docState;
			ClientID = clientID;
			ClientName = clientName;
			LocID = locID;
			LocName = locName;
			Sum = sum;
		}

		public string Id { get; private set; }
		public DateTime CreatedAt { get; private set; }
		public int DocState { get; private set; }
		public int ClientID { get; private set; }
		public string ClientName { get; private set; }
		public int LocID { get; private set; }
		public string LocName { get; private set; }
		public decimal Sum { get; private set; }
	}
}
