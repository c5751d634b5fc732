// Stand-in for Android.OS.Build and Bundle: facts about the device, and the saved state handed to an activity.
namespace Android.OS
{
    using System.Collections.Generic;

    /// <summary>
    /// The device's make and system version.
    /// </summary>
    public static class Build
    {
        public static string Manufacturer
        {
            get { return "unknown"; }
        }

        public static string Model
        {
            get { return System.Environment.MachineName; }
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
        private readonly Dictionary<string, string> values = new Dictionary<string, string>();

        public void PutString(string key, string value)
        {
            this.values[key] = value;
        }

        public string GetString(string key)
        {
            string value;
            return this.values.TryGetValue(key, out value) ? value : null;
        }
    }
}
