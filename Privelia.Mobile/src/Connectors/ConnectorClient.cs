namespace Privelia.Mobile.Connectors
{
    using System;
    using System.Collections.Generic;
    using System.Net;
    using System.Net.Http;
    using System.Threading;
    using System.Threading.Tasks;

    using Microsoft.AspNet.SignalR.Client;
    using Microsoft.AspNet.SignalR.Client.Http;
    using Microsoft.AspNet.SignalR.Client.Transports;
    using Microsoft.WindowsAzure.MobileServices;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;

    using Privelia.Mobile.Connectors.Contracts;
    using Privelia.Mobile.Connectors.SignalR;
    using Privelia.Mobile.Exceptions;
    using Privelia.Mobile.Services.Contracts;
    using Privelia.Service.Domain;
    using Privelia.Service.Domain.Messages;

    using XLabs.Ioc;
    using XLabs.Platform.Device;
    using XLabs.Platform.Services;

    /// <summary>
    ///   The client of the Privelia service: its API calls and its SignalR chat hub.
    /// </summary>
    [Preserve(Conditional = false)]
    public class ConnectorClient : IConnectorClient
    {
        /// <summary>
        /// This must match the hub name registered on the service, because CreateHubProxy looks the
        /// hub up by it.
        /// </summary>
        private const string ChatHubName = "chatHub";

        /// <summary>
        /// This is the header Azure Mobile Services reads the user token from. It is set by hand on
        /// the hub connection, which does not go through MobileServiceClient.
        /// </summary>
        private const string AuthenticationHeader = "X-ZUMO-AUTH";

        private readonly MobileServiceClient client;

        private readonly Func<IConnection, IHttpProgressMessageHandler> createMessageHandler;

        /// <summary>
        /// The lock guards HubConnection, chatHubProxy and hubStart, which are always replaced
        /// together.
        /// </summary>
        private readonly object hubLock = new object();

        private IHubProxy chatHubProxy;

        private Task hubStart;

        /// <summary>
        /// The number of Invoke calls running. It is changed only through Interlocked.
        /// </summary>
        private int callsInProgress;

        /// <summary>
        /// Initializes a new instance of the <see cref="ConnectorClient"/> class.
        /// </summary>
        /// <param name="serviceConfiguration">The location and application key of the service.</param>
        /// <param name="createMessageHandler">Creates the HTTP message handler of the SignalR connection.</param>
        public ConnectorClient(IServiceConfiguration serviceConfiguration, Func<IConnection, IHttpProgressMessageHandler> createMessageHandler)
        {
            this.client = new MobileServiceClient(serviceConfiguration.ServiceLocation, serviceConfiguration.ApplicationKey);
            this.createMessageHandler = createMessageHandler;
        }

        /// <summary>
        ///   Raised when the service refuses a call because the login is not (or no longer) valid.
        /// </summary>
        public event Action OnUnauthorizedException;

        /// <summary>
        ///   Raised with true when a call starts while none was in progress, and with false when the last one ends.
        /// </summary>
        public event Action<bool> BusyUpdate;

        public MobileServiceUser ServiceUser
        {
            get { return this.client.CurrentUser; }
        }

        public bool IsLoggedIn
        {
            get { return this.client.CurrentUser != null; }
        }

        public HubConnection HubConnection { get; private set; }

        /// <summary>
        ///   Logs in with e-mail address and password; on success the calls that follow carry the token.
        /// </summary>
        public async Task<LoginResponse> Login(string username, string password)
        {
            var response = await this.InvokeApiAsync<LoginRequest, LoginResponse>("auth/login", new LoginRequest { EmailAddress = username, Password = password });
            if (response.Succeeded)
            {
                this.LoginWithToken(response.UserId, response.AuthenticationToken);
            }

            return response;
        }

        /// <summary>
        ///   Uses the token of an earlier login for the calls that follow.
        /// </summary>
        public void LoginWithToken(string userId, string authenticationToken)
        {
            // The hub sent the old token in its headers, so it is dropped first. The next
            // EnsureHubsStarted connects with the new token.
            this.DisconnectHubs();
            this.client.CurrentUser = new MobileServiceUser(userId) { MobileServiceAuthenticationToken = authenticationToken };
        }

        /// <summary>
        ///   Logs in through Facebook. Facebook sign-in cannot be had here: the login always answers cancelled.
        /// </summary>
        public void LoginWithFacebook(Action<FacebookLoginResponse> result, bool registerFacebookAccount, bool rerequestCredentials)
        {
            result(new FacebookLoginResponse(null, true));
        }

        public void Logout()
        {
            // The hub goes first, then the user, so no hub keeps the previous user's token.
            this.DisconnectHubs();
            this.client.Logout();
        }

        /// <summary>
        ///   Gets the proxy of the chat hub, once its connection has started.
        /// </summary>
        public async Task<IHubProxy> GetChatHubProxy()
        {
            await this.EnsureHubsStarted();
            return this.chatHubProxy;
        }

        /// <summary>
        ///   Starts the hub connection (a new one when there is none or it was lost) and waits until it has started.
        /// </summary>
        public Task EnsureHubsStarted()
        {
            // This is checked before the lock, so without internet nothing is torn down or
            // started.
            this.EnsureInternetConnection();

            lock (this.hubLock)
            {
                // A connection that is connecting or reconnecting is kept and its start task
                // reused. Concurrent callers get the same task, so Start runs once per connection.
                if (this.HubConnection == null || this.HubConnection.State == ConnectionState.Disconnected)
                {
                    this.DisconnectHubs();

                    var hubConnection = new HubConnection(this.client.ApplicationUri.ToString(), true);
                    // Without a user the hub connects with no authentication header.
                    if (this.ServiceUser != null)
                    {
                        hubConnection.Headers[AuthenticationHeader] = this.ServiceUser.MobileServiceAuthenticationToken;
                    }

                    this.chatHubProxy = hubConnection.CreateHubProxy(ChatHubName);
                    this.HubConnection = hubConnection;

                    var httpClient = new SignalRHttpClient(this.createMessageHandler);
                    // Server-sent events are offered first, then long polling; WebSockets is not
                    // offered.
                    this.hubStart = hubConnection.Start(new AutoTransport(httpClient, new IClientTransport[] { new ServerSentEventsTransport(httpClient), new LongPollingTransport(httpClient) }));
                }

                return this.hubStart;
            }
        }

        public void DisconnectHubs()
        {
            // The lock is reentrant, and EnsureHubsStarted calls this while already holding
            // hubLock.
            lock (this.hubLock)
            {
                if (this.HubConnection != null)
                {
                    this.HubConnection.Stop();
                    this.HubConnection.Dispose();
                    this.HubConnection = null;
                    this.chatHubProxy = null;
                    this.hubStart = null;
                }
            }
        }

        public Task<T> InvokeApiAsync<T>(string apiName)
        {
            return this.InvokeApiAsync<T>(apiName, HttpMethod.Post, null);
        }

        public Task<TU> InvokeApiAsync<T, TU>(string apiName, T body)
        {
            return this.InvokeApiAsync<T, TU>(apiName, body, HttpMethod.Post, null, null);
        }

        public Task<T> InvokeApiAsync<T>(string apiName, HttpMethod method, IDictionary<string, string> parameters)
        {
            return this.Invoke(() => this.client.InvokeApiAsync<T>(apiName, method, parameters));
        }

        public Task<TU> InvokeApiAsync<T, TU>(string apiName, T body, HttpMethod method, IDictionary<string, string> parameters, ProgressDelegate progressCallback)
        {
            // progressCallback is not used.
            return this.Invoke(() => this.client.InvokeApiAsync<T, TU>(apiName, body, method, parameters));
        }

        public Task<JToken> InvokeApiAsync(string apiName)
        {
            return this.InvokeApiAsync(apiName, null, HttpMethod.Post, null);
        }

        public Task<JToken> InvokeApiAsync(string apiName, JToken body)
        {
            return this.InvokeApiAsync(apiName, body, HttpMethod.Post, null);
        }

        public Task<JToken> InvokeApiAsync(string apiName, HttpMethod method, IDictionary<string, string> parameters)
        {
            return this.InvokeApiAsync(apiName, null, method, parameters);
        }

        /// <summary>
        ///   Sends the content (for example the bytes of a file) to the API and reads the answer as T.
        ///   Upload progress is not reported: the callers show a progress of their own.
        /// </summary>
        public async Task<T> InvokeApiAsync<T>(string apiName, HttpContent content, HttpMethod method, IDictionary<string, string> parameters, ProgressDelegate progressCallback = null)
        {
            // Headers are null here. The body is read as text and parsed into T with Json.NET.
            var response = await this.Invoke(() => this.client.InvokeApiAsync(apiName, content, method, null, parameters));
            return JsonConvert.DeserializeObject<T>(await response.Content.ReadAsStringAsync());
        }

        public Task<JToken> InvokeApiAsync(string apiName, JToken body, HttpMethod method, IDictionary<string, string> parameters, ProgressDelegate progressCallback = null)
        {
            return this.Invoke(() => this.client.InvokeApiAsync(apiName, body, method, parameters));
        }

        /// <summary>
        ///   Makes a call to the service: refused at once without internet, and announced as busy while it runs.
        /// </summary>
        private async Task<T> Invoke<T>(Func<Task<T>> call)
        {
            // This throws inside the async method, so the failure surfaces when the returned task
            // is awaited, before the busy count changes.
            this.EnsureInternetConnection();

            // Only the first of overlapping calls raises true, and only the last to finish raises
            // false. Two overlapping calls give one true and one false.
            if (Interlocked.Increment(ref this.callsInProgress) == 1)
            {
                this.BusyUpdate?.Invoke(true);
            }

            try
            {
                return await call();
            }
            catch (MobileServiceInvalidOperationException ex) when (ex.Response != null && ex.Response.StatusCode == HttpStatusCode.Unauthorized)
            {
                this.OnUnauthorizedException?.Invoke();
                throw;
            }
            finally
            {
                if (Interlocked.Decrement(ref this.callsInProgress) == 0)
                {
                    this.BusyUpdate?.Invoke(false);
                }
            }
        }

        private void EnsureInternetConnection()
        {
            var device = Resolver.Resolve<IDevice>();
            // With no device resolved, the check is skipped and the call goes ahead.
            if (device != null && device.Network.InternetConnectionStatus() == NetworkStatus.NotReachable)
            {
                throw new NoInternetConnectionException();
            }
        }
    }
}
