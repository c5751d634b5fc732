// Stand-in for the SQLite.Net-PCL names that must be sqlite-net-pcl's own types (compiled into each project that uses them).
// sqlite-net-pcl reads its attributes by their exact type and hands its own SQLiteConnection to transactions,
// so the old names are aliases of sqlite-net-pcl's types rather than types of their own.
global using IgnoreAttribute = SQLite.IgnoreAttribute;
global using IndexedAttribute = SQLite.IndexedAttribute;
global using PrimaryKeyAttribute = SQLite.PrimaryKeyAttribute;
global using SQLiteConnection = SQLite.SQLiteConnection;
global using TableAttribute = SQLite.TableAttribute;

namespace SQLite.Net.Attributes
{
}
