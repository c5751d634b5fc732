// Stand-in for SQLite.Net.Async.SQLiteAsyncConnection (SQLite.Net-PCL): sqlite-net-pcl's asynchronous connection, made from a connection factory.
namespace SQLite.Net.Async
{
    using System;

    /// <summary>
    /// Asynchronous access to the database file of the connections that the factory makes.
    /// </summary>
    public class SQLiteAsyncConnection : global::SQLite.SQLiteAsyncConnection
    {
        /// <summary>
        /// Unlike SQLite.Net-PCL, the factory is called once, not per operation.
        /// </summary>
        public SQLiteAsyncConnection(Func<SQLiteConnectionWithLock> sqliteConnectionFunc)
            : base(GetConnectionString(sqliteConnectionFunc))
        {
        }

        private static global::SQLite.SQLiteConnectionString GetConnectionString(Func<SQLiteConnectionWithLock> sqliteConnectionFunc)
        {
            // sqlite-net-pcl keeps its own connection to the file: take the file and date storage of the factory's.
            using (var connection = sqliteConnectionFunc())
            {
                return new global::SQLite.SQLiteConnectionString(connection.DatabasePath, connection.StoreDateTimeAsTicks);
            }
        }
    }
}
