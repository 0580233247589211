/*
 * Opens a serialized read-write SQLite connection, creating the file if absent, waiting three
 * seconds on locks.
 */
using SQLite;

namespace DraneRex.Core
{
    public class SQLiteConn : SQLiteConnection
    {
        public SQLiteConn(string path)
            : base(path, SQLiteOpenFlags.ReadWrite | SQLiteOpenFlags.FullMutex | SQLiteOpenFlags.Create, false) // Здесь мы открываем соединение
        {
            BusyTimeout = new System.TimeSpan(0, 0, 3);
        }
    }
}
