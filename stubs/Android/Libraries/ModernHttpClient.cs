// Stand-in for ModernHttpClient.NativeMessageHandler: the platform's HTTP stack is the .NET HttpClientHandler.
namespace ModernHttpClient
{
    using System.Net.Http;

    /// <summary>
    /// An HTTP message handler on the platform's network stack.
    /// </summary>
    public class NativeMessageHandler : HttpClientHandler
    {
        public NativeMessageHandler()
        {
        }

        public NativeMessageHandler(bool throwOnCaptiveNetwork, bool customSSLVerification)
        {
        }
    }
}
