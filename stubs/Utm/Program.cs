// Stand-in for the EGAIS transport module (УТМ ЕГАИС), the local HTTP service through which DraneRex checks excise
// marks (Egais/EgaisTransfer). It answers the two requests the app makes: GET /opt/out?refresh=true (the list of
// replies, the connection test) and POST /opt/in/QueryFilter (a QueryFilter document, multipart field xml_file,
// asking for the state of marks). A mark listed in data/marks.txt is registered in EGAIS, any other is not.
// Usage: StubUtm [port]  (default 8080, the app's default UTM port); it listens on 127.0.0.1.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Security;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;

namespace StubUtm
{
	public static class Program
	{
		public static void Main(string[] args)
		{
			int port = args.Length > 0 ? int.Parse(args[0]) : 8080;
			Utm utm = new Utm(Path.Combine(AppContext.BaseDirectory, "data", "marks.txt"), port);
			utm.Start();
			Console.WriteLine("УТМ ЕГАИС (замена) слушает 127.0.0.1:{0}", port);
			utm.Run();
		}
	}

	/// <summary>The transport module: its registered marks and the replies it has given.</summary>
	public class Utm
	{
		public const string ResultOk = "Проверка УТМ ЕГАИС пройдена.";
		const string Ns = "http://fsrar.ru/WEGAIS/WB_DOC_SINGLE_01";

		readonly HashSet<string> _marks;
		readonly HttpListener _listener = new HttpListener();
		readonly List<string> _replies = new List<string>();
		readonly int _port;

		public Utm(string marksFile, int port)
		{
			_marks = new HashSet<string>(File.ReadAllLines(marksFile).Select(l => l.Trim()).Where(l => l.Length > 0 && !l.StartsWith("#")));
			_port = port;
			_listener.Prefixes.Add(string.Format("http://127.0.0.1:{0}/", port));
		}

		public void Start()
		{
			_listener.Start();
		}

		public void Run()
		{
			while (_listener.IsListening)
			{
				HttpListenerContext context = _listener.GetContext();
				try
				{
					Answer(context);
				}
				catch (Exception ex)
				{
					Console.WriteLine(ex.Message);
					Write(context.Response, 500, Error(ex.Message));
				}
			}
		}

		void Answer(HttpListenerContext context)
		{
			HttpListenerRequest request = context.Request;
			string path = request.Url.AbsolutePath.TrimEnd('/');
			if (request.HttpMethod == "GET" && path == "/opt/out")
				Write(context.Response, 200, Replies());
			else if (request.HttpMethod == "POST" && path == "/opt/in/QueryFilter")
			{
				byte[] body;
				using (MemoryStream ms = new MemoryStream())
				{
					request.InputStream.CopyTo(ms);
					body = ms.ToArray();
				}
				Write(context.Response, 200, QueryFilter(XmlFile(request.ContentType, body)));
			}
			else
				Write(context.Response, 404, Error("Неизвестный запрос " + request.HttpMethod + " " + path));
		}

		/// <summary>The list of the replies given (/opt/out).</summary>
		string Replies()
		{
			StringBuilder xml = new StringBuilder("<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"no\"?><A>");
			lock (_replies)
				for (int i = 0; i < _replies.Count; i++)
					xml.AppendFormat("<url replyId=\"{0}\">http://127.0.0.1:{1}/opt/out/ReplyFilter/{2}</url>", _replies[i], _port, i + 1);
			return xml.Append("<ver>2</ver></A>").ToString();
		}

		/// <summary>The document of the form field xml_file (or the whole body when it is not a form).</summary>
		static string XmlFile(string contentType, byte[] body)
		{
			string text = Encoding.UTF8.GetString(body);
			Match boundary = Regex.Match(contentType ?? string.Empty, "boundary=\"?([^\";]+)\"?");
			if (!boundary.Success)
				return text;
			foreach (string part in text.Split("--" + boundary.Groups[1].Value))
			{
				int head = part.IndexOf("\r\n\r\n", StringComparison.Ordinal);
				if (head >= 0 && Regex.IsMatch(part.Substring(0, head), "name=\"?xml_file\"?", RegexOptions.IgnoreCase))
					return part.Substring(head + 4).TrimEnd('\r', '\n');
			}
			throw new InvalidDataException("Нет поля xml_file");
		}

		/// <summary>A QueryFilter: the organization's FSRAR_ID and the marks asked for; each mark's state goes into the reply.</summary>
		string QueryFilter(string document)
		{
			XmlDocument query = new XmlDocument { XmlResolver = null };
			try
			{
				query.LoadXml(document);
			}
			catch (XmlException ex)
			{
				return Error("Документ не распознан: " + ex.Message);
			}
			string fsrarId = query.GetElementsByTagName("FSRAR_ID", Ns).Cast<XmlNode>().FirstOrDefault()?.InnerText.Trim();
			List<string> marks = query.GetElementsByTagName("MarkCode", Ns).Cast<XmlNode>().Select(n => n.InnerText.Trim()).ToList();
			if (string.IsNullOrEmpty(fsrarId))
				return Error("Не указан FSRAR_ID организации");
			if (marks.Count == 0)
				return Error("В запросе нет кодов марок");
			string result = string.Join("\n", marks.Select(m => _marks.Contains(m) ? ResultOk : "Марка " + m + " не зарегистрирована в ЕГАИС."));
			string replyId = Guid.NewGuid().ToString();
			lock (_replies)
				_replies.Add(replyId);
			Console.WriteLine("QueryFilter {0}: {1}", fsrarId, result.Replace('\n', ' '));
			return "<?xml version=\"1.0\" encoding=\"UTF-8\"?><ns:Documents Version=\"1.0\" xmlns:ns=\"" + Ns + "\"><ns:Owner><ns:FSRAR_ID>" + SecurityElement.Escape(fsrarId) +
				"</ns:FSRAR_ID></ns:Owner><ns:Document><ns:ReplyFilter><ns:ReplyId>" + replyId + "</ns:ReplyId><ns:result>" + SecurityElement.Escape(result) +
				"</ns:result></ns:ReplyFilter></ns:Document></ns:Documents>";
		}

		static string Error(string message)
		{
			return "<?xml version=\"1.0\" encoding=\"UTF-8\"?><A><error>" + SecurityElement.Escape(message) + "</error><ver>2</ver></A>";
		}

		static void Write(HttpListenerResponse response, int status, string xml)
		{
			byte[] data = Encoding.UTF8.GetBytes(xml);
			response.StatusCode = status;
			response.ContentType = "application/xml; charset=utf-8";
			response.ContentLength64 = data.Length;
			response.OutputStream.Write(data, 0, data.Length);
			response.Close();
		}
	}
}
