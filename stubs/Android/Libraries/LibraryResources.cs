// Stand-in for the Resource classes of the Android libraries (Gcm.Client, ModernHttpClient, Xamarin.InAppBilling, Xamarin.Forms.Platform.Android): settable ids that the app's Resource.UpdateIdValues writes into.
namespace Gcm.Client
{
    /// <summary>
    /// The library's resource ids.
    /// </summary>
    public class Resource
    {
        /// <summary>String ids.</summary>
        public class String
        {
            /// <summary>
            /// Stays 0 until UpdateIdValues sets it; generated library ids start nonzero.
            /// </summary>
            public static int library_name;
        }
    }
}

namespace ModernHttpClient
{
    /// <summary>
    /// The library's resource ids.
    /// </summary>
    public class Resource
    {
        /// <summary>String ids.</summary>
        public class String
        {
            public static int library_name;
        }
    }
}

namespace Xamarin.InAppBilling
{
    /// <summary>
    /// The library's resource ids.
    /// </summary>
    public class Resource
    {
        /// <summary>String ids.</summary>
        public class String
        {
            public static int library_name;
        }
    }
}

namespace Xamarin.Forms.Platform
{
    /// <summary>
    /// The library's resource ids.
    /// </summary>
    public class Resource
    {
        /// <summary>String ids.</summary>
        public class String
        {
            public static int ApplicationName;
            public static int Hello;
        }
    }
}
