namespace Privelia.Mobile.Connectors.SignalR
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;

    /// <summary>
    /// HTTP helpers of the SignalR HTTP client.
    /// </summary>
    internal static class HttpHelper
    {
        /// <summary>
        /// Encodes the post data as an URL encoded form.
        /// </summary>
        /// <param name="postData">The key/value post data.</param>
        /// <returns>The UTF-8 bytes of the form.</returns>
        public static byte[] ProcessPostData(IDictionary<string, string> postData)
        {
            // Keys and values are percent-encoded, and a null value becomes empty. For example {"a
            // b": "x&y", "c": null} gives "a%20b=x%26y&c=". Pairs follow the dictionary's order.
            var form = string.Join("&", postData.Select(p => Uri.EscapeDataString(p.Key) + "=" + Uri.EscapeDataString(p.Value ?? string.Empty)));
            return Encoding.UTF8.GetBytes(form);
        }
    }
}
