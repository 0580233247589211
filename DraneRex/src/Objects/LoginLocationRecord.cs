using System;

namespace DraneRex.Objects
{
	/// <summary>
	/// Место хранения базы данных сервера приложений, доступное для входа.
	/// </summary>
	public class LoginLocationRecord
	{
		public LoginLocationRecord(string databaseName, int locationId, string locationName)
		{
			DatabaseName = databaseName;
			LocationId = locationId;
			LocationName = locationName;
		}

		public string DatabaseName { get; private set; }
		public int LocationId { get; private set; }
		public string LocationName { get; private set; }

		/// <summary>
		/// Подходит ли место хранения под фильтр (уже в нижнем регистре) по названию и/или по коду.
		/// Пустой фильтр подходит всем.
		/// </summary>
		public bool IsContain(bool byName, bool byId, string filter)
		{
			if (String.IsNullOrEmpty(filter))
				return true;
			if (byName && (LocationName ?? String.Empty).ToLower().Contains(filter))
				return true;
			if (byId && LocationId.ToString().Contains(filter))
				return true;
			return false;
		}
	}
}
