// Stand-in for SQLite.Net.Platform.XamarinAndroid (SQLite.Net-PCL's Android platform and its resource ids).
namespace SQLite.Net.Platform.XamarinAndroid
{
    using SQLite.Net.Interop;

    /// <summary>
    /// The native SQLite library of Android.
    /// </summary>
    public class SQLitePlatformAndroid : ISQLitePlatform
    {
    }

    /// <summary>
    /// The library's resource ids, set by the app's resource designer.
    /// </summary>
    public class Resource
    {
        public class String
        {
            public static int ApplicationName;

            public static int Hello;
        }
    }
}
