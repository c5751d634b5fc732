// Stand-in for SQLite.Net.SQLiteConnectionWithLock (SQLite.Net-PCL): sqlite-net-pcl's locked connection, opened the old way.
namespace SQLite.Net
{
    using SQLite.Net.Interop;

    /// <summary>
    /// A connection to the database file that can be locked for the length of an operation.
    /// </summary>
    public class SQLiteConnectionWithLock : global::SQLite.SQLiteConnectionWithLock
    {
        public SQLiteConnectionWithLock(ISQLitePlatform sqlitePlatform, SQLiteConnectionString connectionString)
            : base(new global::SQLite.SQLiteConnectionString(connectionString.DatabasePath, connectionString.StoreDateTimeAsTicks))
        {
        }
    }
}
