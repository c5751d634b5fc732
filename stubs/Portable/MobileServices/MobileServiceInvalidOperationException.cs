// Stand-in for Microsoft.WindowsAzure.MobileServices.MobileServiceInvalidOperationException: a call the service refused.
namespace Microsoft.WindowsAzure.MobileServices
{
    using System;
    using System.Net.Http;

    /// <summary>
    /// Thrown when the service answers a call with an error status.
    /// </summary>
    public class MobileServiceInvalidOperationException : InvalidOperationException
    {
        public MobileServiceInvalidOperationException(string message, HttpRequestMessage request, HttpResponseMessage response)
            : base(message)
        {
            this.Request = request;
            this.Response = response;
        }

        public HttpRequestMessage Request { get; private set; }

        public HttpResponseMessage Response { get; private set; }
    }
}
