// Stand-in for Xamarin.Insights: analytics that records nothing and is never initialized.
namespace Xamarin
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Analytics of the app's use and errors; nothing is recorded or sent.
    /// </summary>
    public static class Insights
    {
        /// <summary>
        /// How bad a reported exception is.
        /// </summary>
        public enum Severity
        {
            Warning,
            Error,
            Critical
        }

        public static bool IsInitialized
        {
            get { return false; }
        }

        public static void Identify(string uid, IDictionary<string, string> table)
        {
        }

        public static void Track(string trackIdentifier, string key, string value)
        {
        }

        public static void Track(string trackIdentifier, IDictionary<string, string> table = null)
        {
        }

        public static void Report(Exception exception, Severity warningLevel)
        {
        }

        public static void Report(Exception exception, string key, string value, Severity warningLevel)
        {
        }

        public static ITrackHandle TrackTime(string identifier, IDictionary<string, string> table = null)
        {
            return new TrackHandle();
        }

        private class TrackHandle : ITrackHandle
        {
            public void Dispose()
            {
            }
        }
    }
}
