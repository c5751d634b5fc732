namespace Privelia.Mobile.Connectors.SignalR
{
    using Microsoft.AspNet.SignalR.Client;
    using Microsoft.AspNet.SignalR.Client.Http;
    using System;
    using System.Collections.Generic;
    using System.Net.Http;
    using System.Threading;
    using System.Threading.Tasks;

    /// <summary>
    /// Signal R HTTP client
    /// </summary>
    /// <seealso cref="Microsoft.AspNet.SignalR.Client.Http.IHttpClient" />
    public class SignalRHttpClient : IHttpClient
    {
        /// <summary>
        /// The create message handler
        /// </summary>
        private readonly Func<IConnection, IHttpProgressMessageHandler> createMessageHandler;

        /// <summary>
        /// The long running client
        /// </summary>
        private HttpClient longRunningClient;

        /// <summary>
        /// The short running client
        /// </summary>
        private HttpClient shortRunningClient;

        /// <summary>
        /// The connection
        /// </summary>
        private IConnection connection;

        /// <summary>
        /// Initializes a new instance of the <see cref="SignalRHttpClient" /> class.
        /// </summary>
        /// <param name="createMessageHandler">The create message handler.</param>
        public SignalRHttpClient(Func<IConnection, IHttpProgressMessageHandler> createMessageHandler)
        {
            this.createMessageHandler = createMessageHandler;
        }

        /// <summary>
        /// Initializes the specified connection.
        /// </summary>
        /// <param name="conn">The connection.</param>
        public void Initialize(IConnection conn)
        {
            connection = conn;

            // A timeout of -1 milliseconds means no timeout, so a long-held request is never cut
            // off by the client. Each client gets its own handler from a separate call to the
            // factory.
            longRunningClient = new HttpClient(createMessageHandler(connection).MessageHandler)
            {
                Timeout = TimeSpan.FromMilliseconds(-1)
            };

            shortRunningClient = new HttpClient(createMessageHandler(connection).MessageHandler)
            {
                Timeout = TimeSpan.FromMilliseconds(-1)
            };
        }

        /// <summary>
        /// Gets the specified URL
        /// </summary>
        /// <param name="url">The URL to make the GET request to.</param>
        /// <param name="prepareRequest">A callback that is triggered once all headers are set. The callback is triggered with an <see cref="T:Microsoft.AspNet.SignalR.Client.Http.IRequest" /></param>
        /// <param name="isLongRunning">if set to <c>true</c> [is long running].</param>
        /// <returns>A <see cref="T:Microsoft.AspNet.SignalR.Client.Http.IResponse" /> that represents the server's response.</returns>
        /// <exception cref="System.ArgumentNullException">prepareRequest</exception>
        public Task<IResponse> Get(string url, Action<IRequest> prepareRequest, bool isLongRunning)
        {
            // Checked before any request or token source is created.
            if (prepareRequest == null)
            {
                throw new ArgumentNullException("prepareRequest");
            }

            var responseDisposer = new Disposer();
            var httpRequestMessage = new HttpRequestMessage(HttpMethod.Get, new Uri(url));
            var cts = new CancellationTokenSource();
            // Aborting through the wrapper cancels the pending send and disposes whatever response
            // has been registered. Before a successful response arrives, only the cancellation
            // takes effect.
            var httpRequestMessageWrapper = new HttpRequestMessageWrapper(httpRequestMessage, () =>
            {
                cts.Cancel();
                responseDisposer.Dispose();
            });

            // Runs before sending, so the headers and abort hook it sets apply to this request.
            prepareRequest(httpRequestMessageWrapper);

            // ResponseHeadersRead completes once the headers arrive, so the body can be read as a
            // stream instead of being buffered whole.
            return GetHttpClient(isLongRunning)
                .SendAsync(httpRequestMessage, HttpCompletionOption.ResponseHeadersRead, cts.Token)
                .Then(responseMessage =>
                {
                    // A non-success status throws before the response is registered, so abort
                    // never disposes a failed response.
                    if (!responseMessage.IsSuccessStatusCode)
                    {
                        throw new HttpClientException(responseMessage);
                    }

                    // Registered only after the status check, so a later abort disposes the
                    // response that is being read.
                    responseDisposer.Set(responseMessage);

                    return (IResponse)new HttpResponseMessageWrapper(responseMessage);
                });
        }

        /// <summary>
        /// Posts the specified URL.
        /// </summary>
        /// <param name="url">The URL to make the POST request to.</param>
        /// <param name="prepareRequest">A callback that is triggered once all headers are set. The callback is triggered with an <see cref="T:Microsoft.AspNet.SignalR.Client.Http.IRequest" />.</param>
        /// <param name="postData">The key/value post data to send.</param>
        /// <param name="isLongRunning">if set to <c>true</c> [is long running].</param>
        /// <returns>
        /// A <see cref="T:Microsoft.AspNet.SignalR.Client.Http.IResponse" /> that represents the server's response.
        /// </returns>
        /// <exception cref="System.ArgumentNullException">prepareRequest</exception>
        public Task<IResponse> Post(string url, Action<IRequest> prepareRequest, IDictionary<string, string> postData, bool isLongRunning)
        {
            // Checked before any request or token source is created.
            if (prepareRequest == null)
            {
                throw new ArgumentNullException("prepareRequest");
            }

            var responseDisposer = new Disposer();

            // When postData is null, an empty string body is still sent, so the POST always
            // carries content.
            var httpRequestMessage = new HttpRequestMessage(HttpMethod.Post, new Uri(url))
            {
                Content = postData == null ? new StringContent(string.Empty) : new ByteArrayContent(HttpHelper.ProcessPostData(postData))
            };

            var cts = new CancellationTokenSource();

            var httpRequestMessageWrapper = new HttpRequestMessageWrapper(httpRequestMessage, () =>
            {
                cts.Cancel();
                responseDisposer.Dispose();
            });

            prepareRequest(httpRequestMessageWrapper);

            return GetHttpClient(isLongRunning)
                .SendAsync(httpRequestMessage, HttpCompletionOption.ResponseHeadersRead, cts.Token)
                .Then((responseMessage) =>
                {
                    if (!responseMessage.IsSuccessStatusCode)
                    {
                        throw new HttpClientException(responseMessage);
                    }

                    responseDisposer.Set(responseMessage);

                    return (IResponse)new HttpResponseMessageWrapper(responseMessage);
                });
        }

        /// <summary>
        /// Gets the HTTP client.
        /// </summary>
        /// <param name="isLongRunning">if set to <c>true</c> [is long running].</param>
        /// <returns>The HTTP client</returns>
        private HttpClient GetHttpClient(bool isLongRunning)
        {
            // Returns null until Initialize has run, so Get and Post require Initialize first.
            return isLongRunning ? longRunningClient : shortRunningClient;
        }
    }
}
