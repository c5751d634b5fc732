using System;

namespace Privelia.Mobile.Exceptions
{
    /// <summary>
    /// Thrown when the service is called while the device has no internet connection.
    /// </summary>
    public class NoInternetConnectionException : Exception
    {
        /// <summary>
        /// Connectors catch this type ahead of Exception to return a connectivity error instead of
        /// a general failure.
        /// </summary>
        public NoInternetConnectionException()
            : base("No internet connection.")
        {
        }
    }
}
