using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace StubServer.BO
{
	/// <summary>A message of the back office to a terminal user (data/messages.json; the kept folder's copy first).</summary>
	public class Message
	{
		public int Id; public string Login; public string From; public DateTime Time; public string Text;
	}

	/// <summary>
	/// MessageBO: the terminal's messenger. Messages to staff are kept; messages to the user are read from messages.json.
	/// </summary>
	public class MessageBO : BusinessObject
	{
		public MessageBO(BackOffice office) : base(office) { }

		/// <summary>GetMessages(minNum): the session user's messages numbered minNum and up: SmtMessageIn(id, from, time, text).</summary>
		public object[] GetMessages(BoCall call)
		{
			string path = Office.ResolveFile("messages.json");
			List<Message> messages = File.Exists(path)
				? JsonSerializer.Deserialize<List<Message>>(File.ReadAllText(path), new JsonSerializerOptions { PropertyNameCaseInsensitive = true, IncludeFields = true })
				: new List<Message>();
			int minNum = call.Int(0);
			return new object[] { messages.Where(m => m.Id >= minNum && string.Equals(m.Login, call.Session.User.Login, StringComparison.OrdinalIgnoreCase))
				.OrderBy(m => m.Id).Select(m => new Rec(m.Id, m.From, m.Time, m.Text)).ToArray() };
		}

		/// <summary>SendMessage(staffId, isOffice, text, time): to a staff member of the location or an office position (kept in messages_out.txt).</summary>
		public object[] SendMessage(BoCall call)
		{
			int id = call.Int(0);
			List<Staff> staff = call.Bool(1) ? Office.OfficeStaff : Office.Staff;
			Staff to = staff.FirstOrDefault(s => s.Id == id && (s.Location == 0 || s.Location == call.Session.Location.Id));
			if (to == null)
				throw new ServerError(string.Format("Адресат сообщения (код {0}) не найден", id));
			Office.Keep("messages_out.txt", call.Str(3), call.Session.User.Login, to.Name, call.Str(2));
			return new object[] { true };
		}
	}
}
