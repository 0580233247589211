// Stand-in for the back office's application server (the server DraneRex terminals talk to over TCP).
// It speaks the terminal protocol (one `0x02 "ST01" <byte> <UTF-8> 0x03` frame per request), answers from
// data/backoffice.json and keeps what terminals send in the folder `kept` beside the program.
// Usage: StubServer [port]  (default: the port of data/backoffice.json, 63405); it listens on 127.0.0.1.
using System;
using System.IO;
using System.Threading;

namespace StubServer
{
	public static class Program
	{
		public static void Main(string[] args)
		{
			BackOffice office = BackOffice.Load(Path.Combine(AppContext.BaseDirectory, "data"), Path.Combine(AppContext.BaseDirectory, "kept"));
			int port = args.Length > 0 ? int.Parse(args[0]) : office.Server.Port;
			using (AppServer server = new AppServer(office, port))
			{
				server.Start();
				Console.WriteLine("Сервер приложений (замена) слушает 127.0.0.1:{0}", server.Port);
				Thread.Sleep(Timeout.Infinite);
			}
		}
	}
}
