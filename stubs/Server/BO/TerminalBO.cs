using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace StubServer.BO
{
	/// <summary>
	/// TerminalBO: the session's calls (login, rights, time, staff, printers, units, log, documents, files).
	/// Outputs are in the order the client reads them; records (Rec) in its constructor order.
	/// </summary>
	public partial class TerminalBO : BusinessObject
	{
		public TerminalBO(BackOffice office) : base(office) { }

		/// <summary>The newest APK of data/apk (named …_version.apk): SmtFileLoadData(name, length, crc, position, portion), version.</summary>
		public object[] GetLastApkFileData(BoCall call)
		{
			string dir = Path.Combine(Office.DataDir, "apk");
			var apks = (Directory.Exists(dir) ? Directory.GetFiles(dir, "*.apk") : new string[0])
				.Select(f => new { File = f, Version = Version.TryParse(Path.GetFileNameWithoutExtension(f).Split('_').Last(), out Version v) ? v : null })
				.Where(a => a.Version != null).OrderByDescending(a => a.Version).ToList();
			if (apks.Count == 0)
				return new object[] { null, null };
			string file = apks[0].File;
			// The name as the back office's (Windows) file system gives it: the terminal keeps what follows the last backslash.
			return new object[] { new Rec("apk\\" + Path.GetFileName(file), new FileInfo(file).Length, Crc32(File.ReadAllBytes(file)), 0, 0),
				apks[0].Version.ToString() };
		}

		/// <summary>SendKey(deviceId, isScanner, isDemo, flag): the device's key is kept.</summary>
		public object[] SendKey(BoCall call)
		{
			Office.Keep("keys.txt", call.Str(0), call.Str(1), call.Str(2), call.Session.User.Login, DateTime.Now);
			return new object[] { true };
		}

		/// <summary>LoadLicense(deviceId, flag, clientGeneration): there is no licence to give, so it always refuses.</summary>
		public object[] LoadLicense(BoCall call)
		{
			return new object[] { false, string.Empty };
		}

		/// <summary>The user's rights, one flag per right in SmtRights order.</summary>
		public object[] GetRigths(BoCall call)
		{
			User user = call.Session.User;
			return new object[] { Office.RightsOrder.Select(r => user.Rights.Contains(r)).ToArray() };
		}

		public object[] GetSystemTimeEx(BoCall call)
		{
			DateTime now = DateTime.Now;
			return new object[] { now.ToString("dd.MM.yyyy H:mm:ss", CultureInfo.InvariantCulture), (int)TimeZoneInfo.Local.GetUtcOffset(now).TotalHours };
		}

		public object[] GetDataBaseGuid(BoCall call)
		{
			return new object[] { call.Session.Database.Guid };
		}

		/// <summary>Staff of the session's location (location 0: every location): SmtStaff(id, name).</summary>
		public object[] GetStaff(BoCall call)
		{
			return new object[] { StaffRecords(Office.Staff, call.Session.Location.Id) };
		}

		public object[] GetOfficeStaff(BoCall call)
		{
			return new object[] { StaffRecords(Office.OfficeStaff, call.Session.Location.Id) };
		}

		static Rec[] StaffRecords(List<Staff> staff, int locId)
		{
			return staff.Where(s => s.Location == 0 || s.Location == locId).Select(s => new Rec(s.Id, s.Name)).ToArray();
		}

		/// <summary>GetPrinterData(locId, type 1 documents / 2 price labels): name, comment.</summary>
		public object[] GetPrinterData(BoCall call)
		{
			Printer printer = FindPrinter(call.Int(0), call.Int(1));
			return new object[] { printer?.Name ?? string.Empty, printer?.Comment ?? string.Empty };
		}

		public object[] GetDocTSDPrinter(BoCall call)
		{
			return new object[] { FindPrinter(call.Session.Location.Id, 1)?.Name ?? string.Empty };
		}

		Printer FindPrinter(int locId, int type)
		{
			return Office.Printers.FirstOrDefault(p => p.Location == locId && p.Type == type);
		}

		/// <summary>Units of measure: SmtMeasurement(id, name, abbrev, prec, mesType, unitName, idParent, rateParent, baseType, code, codeISO).</summary>
		public object[] GetMeasures(BoCall call)
		{
			return new object[] { Office.Measures.Select(m => new Rec(m.Id, m.Name, m.Abbrev, m.Prec, m.MesType, m.UnitName,
				m.IdParent, m.RateParent, m.BaseType, m.Code, m.CodeISO)).ToArray() };
		}

		/// <summary>SaveToTerminalLog(locId, eventType, comment): kept in terminal_log.txt.</summary>
		public object[] SaveToTerminalLog(BoCall call)
		{
			Office.Keep("terminal_log.txt", DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss", CultureInfo.InvariantCulture),
				call.Session.Device, call.Session.User.Login, call.Int(0), call.Int(1), call.Str(2));
			return new object[0];
		}

		/// <summary>FindDocs(SmtDocFindFilter, procType): ids of the documents found, message.</summary>
		public object[] FindDocs(BoCall call)
		{
			List<Document> docs = FindDocuments(call.Fields(0));
			return new object[] { docs.Select(d => d.Id).ToArray(), docs.Count == 0 ? "Документы не найдены" : string.Empty };
		}

		/// <summary>FindDocsEx(SmtDocFindFilter, procType): SmtDocEx(id, docType, docState, createDate, clientName, docSum, supplyDate, supplyTime, locFromName, locToName)[], message.</summary>
		public object[] FindDocsEx(BoCall call)
		{
			List<Document> docs = FindDocuments(call.Fields(0));
			return new object[] { docs.Select(d => new Rec(d.Id, d.DocType, d.State, d.CreateDate, d.ClientName, d.DocSum,
				d.SupplyDate, d.SupplyTime, d.LocFromName, d.LocToName)).ToArray(),
				docs.Count == 0 ? "Документы не найдены" : string.Empty };
		}

		/// <summary>SmtDocFindFilter(idPart, client location, business group, receiving location, docType, states); -2 leaves a field unused.</summary>
		List<Document> FindDocuments(List<string> filter)
		{
			string idPart = filter[0];
			int client = int.Parse(filter[1], CultureInfo.InvariantCulture);
			int iloc = int.Parse(filter[3], CultureInfo.InvariantCulture);
			List<int> states = Wire.Split(filter.ElementAtOrDefault(5)).Select(s => int.Parse(s, CultureInfo.InvariantCulture)).ToList();
			return Office.Documents.Where(d => d.DocType == filter[4]
				&& d.Id.IndexOf(idPart ?? string.Empty, StringComparison.OrdinalIgnoreCase) >= 0
				&& (client == -2 || d.Location == client) && (iloc == -2 || d.Location == iloc)
				&& (states.Count == 0 || states.Contains(d.State))).ToList();
		}

		Document FindDocument(string docType, string docId)
		{
			Document doc = Office.Documents.FirstOrDefault(d => d.DocType == docType && d.Id == docId);
			if (doc == null)
				throw new ServerError(string.Format("Документ {0} № {1} не найден", docType, docId));
			return doc;
		}

		/// <summary>GetLastDocChange(procType, docId, docType): the time of the document's last change.</summary>
		public object[] GetLastDocChange(BoCall call)
		{
			return new object[] { FindDocument(call.Str(2), call.Str(1)).LastChange };
		}

		/// <summary>PrintDocument(docType, docId, locId): the job goes to the location's document printer (kept in printed.txt).</summary>
		public object[] PrintDocument(BoCall call)
		{
			Document doc = FindDocument(call.Str(0), call.Str(1));
			Printer printer = FindPrinter(call.Int(2), 1);
			if (printer == null)
				throw new ServerError(string.Format("Для места хранения {0} не задан принтер документов", call.Str(2)));
			Office.Keep("printed.txt", DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss", CultureInfo.InvariantCulture), printer.Name, doc.DocType, doc.Id);
			return new object[0];
		}

		/// <summary>ReadFilePart(SmtFileLoadData(name, length, checksum, position, portion)): reached end, the part.</summary>
		public object[] ReadFilePart(BoCall call)
		{
			List<string> data = call.Fields(0);
			string path = Office.ResolveFile(data[0]);
			long position = long.Parse(data[3], CultureInfo.InvariantCulture);
			int portion = int.Parse(data[4], CultureInfo.InvariantCulture);
			using (FileStream stream = File.OpenRead(path))
			{
				stream.Position = Math.Min(position, stream.Length);
				byte[] part = new byte[Math.Min(portion, stream.Length - stream.Position)];
				stream.ReadExactly(part);
				return new object[] { stream.Position >= stream.Length, part };
			}
		}

		/// <summary>SendInsertionDocPart(SmtFileLoadData, procType, procId, part): written at its position in insertions/procType/procId/.</summary>
		public object[] SendInsertionDocPart(BoCall call)
		{
			List<string> data = call.Fields(0);
			string name = data[0].Replace('\\', '/').Split('/').Last();
			string path = Office.ResolveFile(Path.Combine("insertions", call.Str(1), call.Str(2), name), true);
			Directory.CreateDirectory(Path.GetDirectoryName(path));
			byte[] part = call.Bytes(3);
			lock (Office)
				using (FileStream stream = new FileStream(path, FileMode.OpenOrCreate, FileAccess.Write))
				{
					stream.Position = long.Parse(data[3], CultureInfo.InvariantCulture);
					stream.Write(part);
				}
			return new object[] { true };
		}

		/// <summary>CRC-32 (IEEE) of the file's bytes, as a signed 32-bit value (the client compares it with (int)ServiceFunc.CalculateCRC).</summary>
		static long Crc32(byte[] bytes)
		{
			uint crc = 0xFFFFFFFF;
			foreach (byte b in bytes)
			{
				crc ^= b;
				for (int k = 0; k < 8; k++)
					crc = (crc & 1) != 0 ? (crc >> 1) ^ 0xEDB88320 : crc >> 1;
			}
			return unchecked((int)~crc);
		}
	}
}
