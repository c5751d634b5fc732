// Stand-in for SQLite.Net.Interop.ISQLitePlatform (SQLite.Net-PCL): sqlite-net-pcl finds its native library itself.
namespace SQLite.Net.Interop
{
    /// <summary>
    /// The platform's native SQLite library.
    /// </summary>
    public interface ISQLitePlatform
    {
    }
}
