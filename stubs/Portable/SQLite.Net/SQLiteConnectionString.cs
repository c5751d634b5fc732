// Stand-in for SQLite.Net.SQLiteConnectionString (SQLite.Net-PCL): the database file and how dates are stored.
namespace SQLite.Net
{
    /// <summary>
    /// The database file of a connection and how it stores dates.
    /// </summary>
    public class SQLiteConnectionString
    {
        public SQLiteConnectionString(string databasePath, bool storeDateTimeAsTicks)
        {
            this.DatabasePath = databasePath;
            this.StoreDateTimeAsTicks = storeDateTimeAsTicks;
        }

        public string DatabasePath { get; private set; }

        public bool StoreDateTimeAsTicks { get; private set; }
    }
}
