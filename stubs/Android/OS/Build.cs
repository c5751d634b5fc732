// Stand-in for Android.OS.Build and Bundle: facts about the device, and the saved state handed to an activity.
namespace Android.OS
{
    /// <summary>
    /// The device's make and system version.
    /// </summary>
    public static class Build
    {
        public static string Manufacturer
        {
            get { return "unknown"; }
        }

        /// <summary>
        /// The system version.
        /// </summary>
        public static class VERSION
        {
            public static string Release
            {
                get { return "5.0"; }
            }
        }
    }

    /// <summary>
    /// Saved key/value state.
    /// </summary>
    public sealed class Bundle : Java.Lang.Object
    {
    }
}
