/*
 * Builds and queries the model's table of work processes. CreateProcesses fills the shared
 * _processes array with one SmProcess per ProcessTypes slot, giving each a short code, a display
 * name, a job table and two table lists. The other methods here read that array, so
 * CreateProcesses has to run before them. They look up a display name, find the first process
 * whose earlier data is still stored, clear stored data for every process, and open the INVTF
 * inventory model directly.
 */
using SQLite;
using System;

using DraneRex;
using DraneRex.Core;
using DraneRex.Dialogs;
using DraneRex.Server;
using DraneRex.Objects;
using DraneRex.DataBase;

namespace DraneRex
{
    partial class MainModel
    {
		/// <summary>
		/// Создаём список процессов
		/// </summary>
		public void CreateProcesses()
        {
			// The array has 18 slots and is indexed by casting a ProcessTypes value to int, so
			// each type assigned below must convert to a number under 18.
			_processes = new SmProcess[18];
			string[] artTables = new string[] { "STLogINVT" };
			// Arguments are the owning model, the short code, the display name, the job table, the
			// artTables list and the log table list; artTables is given a new array before each
			// call, so no two processes share one.
			_processes[(int)ProcessTypes.INVT] = new SmProcess(this, "INVT", "Инвентаризация", "STJobINVT", artTables, new string[] { "STLogINVT" });
			artTables = new string[] { "STLogORCV", "STDocORCV", "STSpecORCV" };
			_processes[(int)ProcessTypes.ORCV] = new SmProcess(this, "ORCV", "Приём по заказу", "STJobORCV", artTables, new string[] { "STLogORCV" });
			artTables = new string[] { "STLogPCTR" };
			_processes[(int)ProcessTypes.PCTR] = new SmProcess(this, "PCTR", "Контроль цен", "STJobPCTR", artTables, new string[] { "STLogPCTR" });
			artTables = new string[] { "STLogIWFR", "STDocIWFR", "STSpecIWFR", "STSpecTobaccoIWFR" };
			_processes[(int)ProcessTypes.IWFR] = new SmProcess(this, "IWFR", "Прием перемещения", "STJobIWFR", artTables, new string[] { "STLogIWFR" });
			artTables = new string[] { "STLogIWTO", "STDocIWTO", "STSpecIWTO" };
			_processes[(int)ProcessTypes.IWTO] = new SmProcess(this, "IWTO", "Отгрузка перемещения", "STJobIWTO", artTables, new string[] { "STLogIWTO" });
			artTables = new string[] { "STLogORSH", "STDocORSH", "STSpecORSH" };
			_processes[(int)ProcessTypes.ORSH] = new SmProcess(this, "ORSH", "Отгрузка товара", "STJobORSH", artTables, new string[] { "STLogORSH" });
			artTables = new string[] { "STLogWIWO", "STPriceType" };
			_processes[(int)ProcessTypes.WIWO] = new SmProcess(this, "WIWO", "Произвольный подсчёт", "STJobWIWO", artTables, new string[] { "STLogWIWO" });
			artTables = new string[] { "STLogORDZ", "STDocORDZ", "STArticlesORDZ", "STSupplyDateORDZ" };
			_processes[(int)ProcessTypes.ORDZ] = new SmProcess(this, "ORDZ", "Заказ", "STJobORDZ", artTables, new string[] { "STLogORDZ" });
			artTables = new string[] { "STLogALCC", "STEgaisArticles", "STDocALCC", "STSpecALCC", "STSpecF2ALCC", "STDocALCCOR", "STSpecALCCOR" };
			_processes[(int)ProcessTypes.ALCC] = new SmProcess(this, "ALCC", "Подсчёт алкоголя", "STJobALCC", artTables, new string[] { "STLogALCC" });
			artTables = new string[] { "STLogMARK", "STSpecMARK", "STSpecTobaccoMARK" };
			_processes[(int)ProcessTypes.MARK] = new SmProcess(this, "MARK", "Контроль КИЗ", "STJobMARK", artTables, new string[] { "STLogMARK" });
			artTables = new string[] { };
			// GHLP gets both lists empty, and OCPI below gets an empty log list.
			_processes[(int)ProcessTypes.GHLP] = new SmProcess(this, "GHLP", "Справка о товаре", "STJobGHLP", artTables, new string[] { });
			artTables = new string[] { "STLogDISC", "STArticlesDISC", "STDiscReason" };
			_processes[(int)ProcessTypes.DISC] = new SmProcess(this, "DISC", "Уценка", "STJobDISC", artTables, new string[] { "STLogDISC" });
			artTables = new string[] { "STLogOINV" };
			_processes[(int)ProcessTypes.OINV] = new SmProcess(this, "OINV", "Контроль остатков", "STJobOINV", artTables, new string[] { "STLogOINV" });
			artTables = new string[] { "STDocOCPI", "STSpecOCPI", "STSpecMarkOCPI", "STSpecAlcoOCPI" };
			_processes[(int)ProcessTypes.OCPI] = new SmProcess(this, "OCPI", "Комплектация заказа", "STJobOCPI", artTables, new string[] { });
			artTables = new string[] { "STLogSWPI", "STDocSWPI", "STSpecSWPI" };
			_processes[(int)ProcessTypes.SWPI] = new SmProcess(this, "SWPI", "Комплектация требования", "STJobSWPI", artTables, new string[] { "STLogSWPI" });
			artTables = new string[] { "STLogRALLEMEX", "STArticlesRALLEMEX" };
			_processes[(int)ProcessTypes.RALLEMEX] = new SmProcess(this, "RALLEMEX", "Контроль зала", "STJobRALLEMEX", artTables, new string[] { "STLogRALLEMEX" });
			artTables = new string[] { "STSpecPORD", "STArticlesPORD" };
			// For PORD the second list holds STSpecPORD rather than a STLog table.
			_processes[(int)ProcessTypes.PORD] = new SmProcess(this, "PORD", "Предзаказ от клиента", "STJobPORD", artTables, new string[] { "STSpecPORD" });
			artTables = new string[] { "STLogINVT" };
			// INVTF reuses the short code and display name of INVT and differs only in its job
			// table, so matching on ShortName, as SelectProcess does, reports it as INVT.
			_processes[(int)ProcessTypes.INVTF] = new SmProcess(this, "INVT", "Инвентаризация", "STJobINVTF", artTables, new string[] { "STLogINVT" });
		}

		/// <summary>
		/// Получаем имя процесса
		/// </summary>
		public string GetProcessNameByType(ProcessTypes procType)
        {
			// Only the upper bound is checked; the result is empty when the array has not been
			// created or the type lies past its end.
			if (_processes != null && ((int)procType) < _processes.Length)
				return _processes[(int)procType].LongName;
			return String.Empty;
		}

		/// <summary>
		/// Имеются ли старые данные для процессов
		/// </summary>
		public bool IsPersistOldProcData(out string procName)
        {
			procName = String.Empty;
			// Scans in array order and stops at the first process that reports stored data, so
			// only that one's name is returned; procName stays empty when the result is false.
			foreach (var process in _processes)
            {
				if (process.IsProcDataPersist())
                {
					procName = process.LongName;
					return true;
                }
            }
			return false;
		}

		/// <summary>
		/// Освобождаем от старых данных для процессов
		/// </summary>
		public void DeleteAllOldProcData()
		{
			// Every slot is cleared, with no filter by type.
			foreach (var process in _processes)
				process.DeleteOldData();
		}

		/// <summary>
		/// СТАРТ ПРОЦЕССА ИНВЕНТАРИЗАЦИИ (INVTF)
		/// </summary>
		public void StartINVTF(bool withCheck, bool isInit, EventHandler onSelect)
		{
			// Unlike the Start methods that go through InitProcess, this builds the model at once
			// without looking for stored data of other processes; the dialog is refreshed after
			// onSelect.
			INVTF.INVT_FModel obj = new INVTF.INVT_FModel(this, this.ModeDlg);
			obj.Start();
			onSelect?.Invoke(this, null);
			ModeDlg.EnableDisable();
		}
    }
}
