using System;

namespace DraneRex.Objects
{
	/// <summary>
	/// Данные регистрации пользователя: сервер приложений, база, место хранения, логин и то, что сервер
	/// сообщил о себе при подключении.
	/// </summary>
	public class RegisterUserData
	{
		public string Host { get; set; }
		public ushort Port { get; set; }
		public string Database { get; set; }
		public int LocationId { get; set; }
		public string LocName { get; set; }
		public string Login { get; set; }
		public string Password { get; set; }

		/// <summary>
		/// Версия и сервис-пак сервера приложений.
		/// </summary>
		public string SmVersion { get; set; }
		public int ServPack { get; set; }
		public int Legislation { get; set; }
		public bool IsRegMark { get; set; }
		public bool IsRegMarkMoving { get; set; }
		public string MarkURL { get; set; }

		/// <summary>
		/// Идентификатор базы данных сервера.
		/// </summary>
		public string BdGUID { get; set; }

		public RegisterUserData Copy()
		{
			return (RegisterUserData)MemberwiseClone();
		}

		/// <summary>
		/// Та же регистрация: сервер, база, место хранения и пользователь.
		/// </summary>
		public bool IsEqual(RegisterUserData other)
		{
			if (other == null)
				return false;
			return String.Equals(Host, other.Host) && Port == other.Port && String.Equals(Database, other.Database) &&
				LocationId == other.LocationId && String.Equals(Login, other.Login);
		}
	}
}
