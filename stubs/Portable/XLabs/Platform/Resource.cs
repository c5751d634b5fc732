// Stand-in for XLabs.Platform.Resource (XLabs.Platform.Droid's resource ids).
namespace XLabs.Platform
{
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
