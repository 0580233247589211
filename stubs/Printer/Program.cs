// Stand-in for a LAN label printer (a price-label printer taking raw print jobs over TCP, as port 9100 printers do): it
// listens on 127.0.0.1 and writes each label it receives (all bytes of one connection) to a file of its output folder.
// Usage: dotnet run --project stubs/Printer [port] [folder]   (defaults: 9100, ./printed)
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace StubPrinter
{
	public class LabelPrinter : IDisposable
	{
		readonly TcpListener _listener;
		readonly string _folder;
		int _count;

		public LabelPrinter(int port, string folder)
		{
			_folder = Path.GetFullPath(folder);
			Directory.CreateDirectory(_folder);
			_listener = new TcpListener(IPAddress.Loopback, port);
		}

		public int Port { get { return ((IPEndPoint)_listener.LocalEndpoint).Port; } }

		/// <summary>Raised with the file of each label written.</summary>
		public event Action<string> Printed;

		public void Start()
		{
			_listener.Start();
			new Thread(() =>
			{
				try
				{
					while (true)
					{
						TcpClient client = _listener.AcceptTcpClient();
						new Thread(() => Print(client)) { IsBackground = true }.Start();
					}
				}
				catch (SocketException)
				{
					// The listener was stopped.
				}
			}) { IsBackground = true }.Start();
		}

		void Print(TcpClient client)
		{
			using (client)
			{
				MemoryStream label = new MemoryStream();
				try
				{
					client.GetStream().CopyTo(label);
				}
				catch (IOException)
				{
					// The sender closed the connection abruptly: what arrived is printed.
				}
				if (label.Length == 0)
					return;
				string file = Path.Combine(_folder, string.Format("label_{0:yyyyMMdd_HHmmss}_{1:D4}.prn", DateTime.Now, Interlocked.Increment(ref _count)));
				File.WriteAllBytes(file, label.ToArray());
				Printed?.Invoke(file);
			}
		}

		public void Dispose()
		{
			_listener.Stop();
		}
	}

	public static class Program
	{
		public static void Main(string[] args)
		{
			int port = args.Length > 0 ? int.Parse(args[0]) : 9100;
			using (LabelPrinter printer = new LabelPrinter(port, args.Length > 1 ? args[1] : "printed"))
			{
				printer.Printed += file => Console.WriteLine("Напечатана этикетка: " + file);
				printer.Start();
				Console.WriteLine("Принтер этикеток: 127.0.0.1:{0}. Enter - выход.", printer.Port);
				// Without a console (input closed) it runs until it is stopped.
				if (Console.ReadLine() == null)
					Thread.Sleep(Timeout.Infinite);
			}
		}
	}
}
