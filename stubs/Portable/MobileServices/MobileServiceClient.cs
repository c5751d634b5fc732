// Stand-in for Microsoft.WindowsAzure.MobileServices.MobileServiceClient: custom API calls over HTTP to the Privelia service.
namespace Microsoft.WindowsAzure.MobileServices
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Net.Http;
    using System.Text;
    using System.Threading.Tasks;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;

    /// <summary>
    /// Calls the service's custom APIs: {service}api/{apiName}, with the user's token in the X-ZUMO-AUTH header.
    /// The service is found through the PRIVELIA_SERVICE_URL environment variable (by default http://127.0.0.1:5080/),
    /// whatever host the app names.
    /// </summary>
    public class MobileServiceClient
    {
        private const string ServiceUrlVariable = "PRIVELIA_SERVICE_URL";

        private const string DefaultServiceUrl = "http://127.0.0.1:5080/";

        private readonly HttpClient httpClient;

        private readonly string applicationKey;

        public MobileServiceClient(string applicationUri, string applicationKey)
        {
            // The applicationUri argument is ignored and the address always comes from
            // GetServiceUri, whereas the real client uses the address it is given.
            this.ApplicationUri = GetServiceUri();
            this.applicationKey = applicationKey;
            this.httpClient = new HttpClient();
        }

        /// <summary>
        /// Gets the address the service is reached at.
        /// </summary>
        public Uri ApplicationUri { get; private set; }

        public MobileServiceUser CurrentUser { get; set; }

        private static Uri GetServiceUri()
        {
            var url = Environment.GetEnvironmentVariable(ServiceUrlVariable);
            if (string.IsNullOrWhiteSpace(url))
            {
                url = DefaultServiceUrl;
            }

            return new Uri(url.EndsWith("/") ? url : url + "/");
        }

        public void Logout()
        {
            this.CurrentUser = null;
        }

        public async Task<T> InvokeApiAsync<T>(string apiName, HttpMethod method, IDictionary<string, string> parameters)
        {
            var response = await this.InvokeApiAsync(apiName, (HttpContent)null, method, null, parameters).ConfigureAwait(false);
            return JsonConvert.DeserializeObject<T>(await response.Content.ReadAsStringAsync().ConfigureAwait(false));
        }

        public async Task<U> InvokeApiAsync<T, U>(string apiName, T body, HttpMethod method, IDictionary<string, string> parameters)
        {
            var response = await this.InvokeApiAsync(apiName, ToJsonContent(JsonConvert.SerializeObject(body)), method, null, parameters).ConfigureAwait(false);
            return JsonConvert.DeserializeObject<U>(await response.Content.ReadAsStringAsync().ConfigureAwait(false));
        }

        public async Task<JToken> InvokeApiAsync(string apiName, JToken body, HttpMethod method, IDictionary<string, string> parameters)
        {
            var content = body == null ? null : ToJsonContent(body.ToString(Formatting.None));
            var response = await this.InvokeApiAsync(apiName, content, method, null, parameters).ConfigureAwait(false);
            var json = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
            return string.IsNullOrEmpty(json) ? null : JToken.Parse(json);
        }

        /// <summary>
        /// Sends the content to the API (POST when no method is given) and returns the successful answer.
        /// </summary>
        /// <exception cref="MobileServiceInvalidOperationException">The service answered with an error status.</exception>
        public async Task<HttpResponseMessage> InvokeApiAsync(string apiName, HttpContent content, HttpMethod method, IDictionary<string, string> requestHeaders, IDictionary<string, string> parameters)
        {
            var request = new HttpRequestMessage(method ?? HttpMethod.Post, this.GetApiUri(apiName, parameters)) { Content = content };
            request.Headers.Add("X-ZUMO-APPLICATION", this.applicationKey ?? string.Empty);
            if (this.CurrentUser != null && this.CurrentUser.MobileServiceAuthenticationToken != null)
            {
                request.Headers.Add("X-ZUMO-AUTH", this.CurrentUser.MobileServiceAuthenticationToken);
            }

            if (requestHeaders != null)
            {
                foreach (var header in requestHeaders)
                {
                    request.Headers.Add(header.Key, header.Value);
                }
            }

            var response = await this.httpClient.SendAsync(request).ConfigureAwait(false);
            if (!response.IsSuccessStatusCode)
            {
                throw new MobileServiceInvalidOperationException(
                    string.Format("The request could not be completed. ({0})", response.ReasonPhrase), request, response);
            }

            return response;
        }

        private static HttpContent ToJsonContent(string json)
        {
            return new StringContent(json, Encoding.UTF8, "application/json");
        }

        private Uri GetApiUri(string apiName, IDictionary<string, string> parameters)
        {
            var uri = new Uri(this.ApplicationUri, "api/" + apiName);
            if (parameters == null || parameters.Count == 0)
            {
                return uri;
            }

            var query = string.Join("&", parameters.Select(p => Uri.EscapeDataString(p.Key) + "=" + Uri.EscapeDataString(p.Value ?? string.Empty)));
            return new Uri(uri + "?" + query);
        }
    }
}
