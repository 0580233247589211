using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace StubServer
{
	/// <summary>Base of a business object: each public method `object[] Name(BoCall call)` is a BO method.</summary>
	public abstract class BusinessObject
	{
		protected readonly BackOffice Office;
		protected BusinessObject(BackOffice office) { Office = office; }
	}

	/// <summary>An error meant for the terminal: its text goes back in an error reply.</summary>
	public class ServerError : Exception
	{
		public readonly byte Code;
		public ServerError(string message, byte code = AppServer.Error) : base(message) { Code = code; }
	}

	/// <summary>One BO call: the session it came in and its arguments (fields, unquoted).</summary>
	public class BoCall
	{
		public Session Session;
		public List<string> Args;

		public string Str(int i) { return i < Args.Count ? Args[i] : null; }
		public int Int(int i) { return string.IsNullOrEmpty(Str(i)) ? 0 : int.Parse(Str(i), CultureInfo.InvariantCulture); }
		public bool Bool(int i) { return Str(i) == "True"; }
		/// <summary>A nested record or array, as its fields.</summary>
		public List<string> Fields(int i) { return Wire.Split(Str(i)); }
		/// <summary>A byte[] argument: the client writes it as a list of decimal byte values.</summary>
		public byte[] Bytes(int i) { return Fields(i).Select(b => byte.Parse(b, CultureInfo.InvariantCulture)).ToArray(); }
	}

	/// <summary>A terminal's connection and what it has registered and started.</summary>
	public class Session
	{
		public string Device;
		public Database Database;
		public Location Location;
		public User User;
		/// <summary>Records waiting for NextRecord.</summary>
		public Queue<string> Pending = new Queue<string>();
		/// <summary>The location request started by a …Begin command, answered by …End.</summary>
		public Task<string> LocationJob;
		/// <summary>Long BO calls by done id.</summary>
		public Dictionary<string, Task<object[]>> Jobs = new Dictionary<string, Task<object[]>>();
	}

	/// <summary>
	/// The listener and the commands of the terminal protocol (numbers as the client's TeminalCommand).
	/// </summary>
	public class AppServer : IDisposable
	{
		public const byte NoError = 0, ErrorCommunication = 1, Error = 5;
		const byte Prolong = 0, NextRecord = 1, EndOfFile = 2, GetPublicKey = 3, Register = 4, GetLocationsAndBases = 5,
			GetSystemTime = 6, ExecuteBO = 7, ExecuteBOBegin = 8, ExecuteBOEnd = 9, CheckState = 15,
			GetLocationsAndBasesBegin = 16, GetLocationsAndBasesEnd = 17, RequestBaseLocationBegin = 18, RequestBaseLocationEnd = 19;

		public readonly BackOffice Office;
		readonly TcpListener _listener;
		readonly RSA _rsa = RSA.Create(2048);
		readonly Dictionary<string, Func<BoCall, object[]>> _methods = new Dictionary<string, Func<BoCall, object[]>>();
		readonly ConcurrentDictionary<TcpClient, bool> _clients = new ConcurrentDictionary<TcpClient, bool>();

		public AppServer(BackOffice office, int port)
		{
			Office = office;
			// Every BusinessObject subclass of this program answers under its class name (with the methods of its base, e.g. GoodsBO's).
			foreach (Type type in typeof(AppServer).Assembly.GetTypes().Where(t => t.IsSubclassOf(typeof(BusinessObject)) && !t.IsAbstract))
			{
				object bo = Activator.CreateInstance(type, office);
				foreach (MethodInfo method in type.GetMethods(BindingFlags.Public | BindingFlags.Instance).Where(m => m.DeclaringType != typeof(object)))
					_methods[type.Name + "." + method.Name] = (Func<BoCall, object[]>)method.CreateDelegate(typeof(Func<BoCall, object[]>), bo);
			}
			_listener = new TcpListener(IPAddress.Loopback, port);
		}

		public int Port { get { return ((IPEndPoint)_listener.LocalEndpoint).Port; } }

		public void Start()
		{
			_listener.Start();
			new Thread(AcceptLoop) { IsBackground = true }.Start();
		}

		/// <summary>Closes every terminal connection, as a server restart does.</summary>
		public void DropConnections()
		{
			foreach (TcpClient client in _clients.Keys)
				client.Close();
		}

		public void Dispose()
		{
			_listener.Stop();
			DropConnections();
		}

		void AcceptLoop()
		{
			try
			{
				while (true)
				{
					TcpClient client = _listener.AcceptTcpClient();
					_clients[client] = true;
					new Thread(() => Serve(client)) { IsBackground = true }.Start();
				}
			}
			catch (Exception)
			{
				// The listener was stopped.
			}
		}

		void Serve(TcpClient client)
		{
			Session session = new Session();
			try
			{
				NetworkStream stream = client.GetStream();
				while (Wire.ReadFrame(stream, out byte command, out string data))
				{
					if (command == EndOfFile)
						break;
					if (command == Prolong)
						continue;
					byte code = NoError;
					string reply;
					try
					{
						reply = Answer(session, command, data);
					}
					catch (ServerError e)
					{
						code = e.Code;
						reply = e.Message;
					}
					catch (Exception e)
					{
						code = Error;
						reply = e.Message;
					}
					Wire.WriteFrame(stream, code, reply);
				}
			}
			catch (Exception)
			{
				// The terminal went away.
			}
			finally
			{
				_clients.TryRemove(client, out _);
				client.Close();
			}
		}

		string Answer(Session session, byte command, string data)
		{
			List<string> fields = Wire.Split(data);
			switch (command)
			{
				case CheckState:
					return Wire.Record(new object[] { Office.Server.Version, Office.Server.ServicePack });
				case GetLocationsAndBasesBegin:
					session.Device = fields[0];
					session.LocationJob = Task.Run(() => ListLocations(session, fields.ElementAtOrDefault(1)));
					return "-1";
				case GetLocationsAndBasesEnd:
				case RequestBaseLocationEnd:
					if (session.LocationJob == null)
						throw new ServerError("Запрос не начат");
					return session.LocationJob.Result;
				case GetLocationsAndBases:
					session.Device = fields[0];
					return ListLocations(session, fields.ElementAtOrDefault(1));
				case NextRecord:
					return session.Pending.Count > 0 ? session.Pending.Dequeue() : string.Empty;
				case RequestBaseLocationBegin:
					session.Device = fields[0];
					session.LocationJob = Task.Run(() => FindLocation(fields[1], int.Parse(fields[2], CultureInfo.InvariantCulture)));
					return "-1";
				case GetSystemTime:
					return Wire.Record(new object[] { DateTime.Now, (int)TimeZoneInfo.Local.GetUtcOffset(DateTime.Now).TotalHours,
						Office.Server.Version, Office.Server.ServicePack, Office.Server.Legislation, Office.Server.IsRegMark,
						Office.Server.IsRegMarkMoving, Office.Server.MarkUrl });
				case GetPublicKey:
					return _rsa.ToXmlString(false);
				case Register:
					RegisterUser(session, fields);
					return session.User.Login;
				case ExecuteBO:
					return Wire.Reply(Run(session, fields));
				case ExecuteBOBegin:
				{
					// The call runs apart; the terminal polls ExecuteBOEnd with the id until it is finished.
					Func<BoCall, object[]> method = Method(session, fields);
					BoCall call = new BoCall { Session = session, Args = fields.Skip(2).ToList() };
					string doneId = Guid.NewGuid().ToString("N");
					session.Jobs[doneId] = Task.Run(() => method(call));
					return Wire.Record(new object[] { doneId });
				}
				case ExecuteBOEnd:
				{
					if (!session.Jobs.TryGetValue(fields[2], out Task<object[]> job))
						throw new ServerError(string.Format("Выполнение {0} не найдено", fields[2]));
					// Waits a little so that the terminal, which polls without pause, is not answered in a busy loop.
					Task.WhenAny(job, Task.Delay(200)).Wait();
					if (!job.IsCompleted)
						return Wire.Record(new object[] { false });
					session.Jobs.Remove(fields[2]);
					if (job.IsFaulted)
						throw job.Exception.InnerException;
					return Wire.Reply(new object[] { true }.Concat(job.Result));
				}
				default:
					throw new ServerError(string.Format("Команда [{0}] не поддерживается данной версией Супермага", command));
			}
		}

		/// <summary>Queues the locations of one database (or of all, when none is named) for NextRecord.</summary>
		string ListLocations(Session session, string database)
		{
			List<Database> bases = string.IsNullOrEmpty(database)
				? Office.Databases.Where(d => d.Active).ToList()
				: new[] { Office.FindDatabase(database) }.Where(d => d != null).ToList();
			if (bases.Count == 0)
				return "-2";
			session.Pending.Clear();
			foreach (Database db in bases)
				foreach (Location loc in db.Locations)
					session.Pending.Enqueue(Wire.Record(new object[] { db.Name, loc.Id, loc.Name }));
			return session.Pending.Count.ToString(CultureInfo.InvariantCulture);
		}

		string FindLocation(string database, int locId)
		{
			Database db = Office.FindDatabase(database);
			if (db == null)
				return "-2";
			Location loc = db.Locations.FirstOrDefault(l => l.Id == locId);
			return loc == null ? "-3" : loc.Name;
		}

		/// <summary>Register: device, location, database, login, password (AES), AES key (RSA), version.</summary>
		void RegisterUser(Session session, List<string> fields)
		{
			session.User = null;
			Database db = Office.FindDatabase(fields[2]);
			if (db == null)
				throw new ServerError(string.Format("База данных \"{0}\" отсутствует или не активна на сервере приложений", fields[2]));
			Location loc = db.Locations.FirstOrDefault(l => l.Id.ToString(CultureInfo.InvariantCulture) == fields[1]);
			if (loc == null)
				throw new ServerError(string.Format("В базе данных {0} отсутствует место хранения с ид. {1}", db.Name, fields[1]));
			string login, password;
			try
			{
				byte[] key = _rsa.Decrypt(Convert.FromBase64String(fields[5]), RSAEncryptionPadding.OaepSHA1);
				using (Aes aes = Aes.Create())
				{
					aes.Key = key.Take(key.Length - 16).ToArray();
					aes.IV = key.Skip(key.Length - 16).ToArray();
					login = Decrypt(aes, fields[3]);
					password = Decrypt(aes, fields[4]);
				}
			}
			catch (Exception)
			{
				throw new ServerError("Ошибка расшифровки данных регистрации");
			}
			User user = Office.Users.FirstOrDefault(u => string.Equals(u.Login, login, StringComparison.OrdinalIgnoreCase) && u.Password == password);
			if (user == null)
				throw new ServerError("Неверное имя пользователя или пароль");
			if (user.Databases.Count > 0 && !user.Databases.Contains(db.Name, StringComparer.OrdinalIgnoreCase))
				throw new ServerError(string.Format("Пользователю {0} не разрешена работа с базой данных {1}", user.Login, db.Name));
			session.Device = fields[0];
			session.Database = db;
			session.Location = loc;
			session.User = user;
		}

		static string Decrypt(Aes aes, string text)
		{
			byte[] data = Convert.FromBase64String(text);
			using (ICryptoTransform decryptor = aes.CreateDecryptor())
				return Encoding.UTF8.GetString(decryptor.TransformFinalBlock(data, 0, data.Length));
		}

		Func<BoCall, object[]> Method(Session session, List<string> fields)
		{
			// Without a registration the terminal is told of a communication error, so it registers again.
			if (session.User == null)
				throw new ServerError("Пользователь не зарегистрирован на сервере приложений", ErrorCommunication);
			string name = fields[0] + "." + fields.ElementAtOrDefault(1);
			if (!_methods.TryGetValue(name, out Func<BoCall, object[]> method))
				throw new ServerError(string.Format("Метод {0} не поддерживается данной версией сервера приложений", name));
			return method;
		}

		object[] Run(Session session, List<string> fields)
		{
			return Method(session, fields)(new BoCall { Session = session, Args = fields.Skip(2).ToList() });
		}
	}
}
