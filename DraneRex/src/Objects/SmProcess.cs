using System;
using System.Collections.Generic;
using System.Linq;
using DraneRex.Core;

namespace DraneRex.Objects
{
    /// <summary>
    /// Процесс (режим работы) и его данные в БД устройства: таблица сессий, таблицы данных и журналы сканирования.
    /// </summary>
    public class SmProcess
    {
        private static readonly Dictionary<string, string> _procNames = new Dictionary<string, string>();

        private readonly MainModel _mainModel;
        private readonly string _jobTable;
        private readonly string[] _artTables;
        private readonly string[] _logTables;

        public SmProcess(MainModel mainModel, string shortName, string longName, string jobTable, string[] artTables, string[] logTables)
        {
            _mainModel = mainModel;
            ShortName = shortName;
            LongName = longName;
            _jobTable = jobTable;
            _artTables = artTables;
            _logTables = logTables;
            lock (_procNames)
                _procNames[shortName] = longName;
        }

        public string ShortName { get; }

        public string LongName { get; }

        /// <summary>
        /// Наименование процесса по его сокращению
        /// </summary>
        public static string GetProcNameByAbbr(string abbr)
        {
            lock (_procNames)
                return _procNames.TryGetValue(abbr, out string name) ? name : abbr;
        }

        /// <summary>
        /// Есть ли в БД устройства данные процесса (незавершённая сессия или журнал)
        /// </summary>
        public bool IsProcDataPersist()
        {
            using (SQLiteConn conn = new SQLiteConn(_mainModel.DB.DBPath))
            {
                return new[] { _jobTable }.Concat(_logTables)
                    .Any(table => conn.ExecuteScalar<int>("SELECT COUNT(*) FROM " + table) > 0);
            }
        }

        /// <summary>
        /// Удаление данных процесса из БД устройства
        /// </summary>
        public void DeleteOldData()
        {
            using (SQLiteConn conn = new SQLiteConn(_mainModel.DB.DBPath))
            {
                conn.RunInTransaction(() =>
                {
                    foreach (string table in new[] { _jobTable }.Concat(_artTables).Concat(_logTables).Distinct())
                        conn.Execute("DELETE FROM " + table);
                });
            }
        }

        /// <summary>
        /// Проверка данных процесса: (данные удалены, данные есть, вопрос пользователю). Данные другого процесса
        /// (ignoreProcType) удаляются только с согласия пользователя, поэтому возвращается вопрос.
        /// </summary>
        public void CheckProcess(bool ignoreProcType, EventHandler<Tuple<bool, bool, string>> onChecked)
        {
            bool isExist = IsProcDataPersist();
            string issues = String.Empty;
            if (isExist && ignoreProcType)
                issues = String.Format("В памяти устройства остались данные незавершённого режима \"{0}\".\nУдалить их?", LongName);
            onChecked(this, new Tuple<bool, bool, string>(false, isExist, issues));
        }
    }
}
