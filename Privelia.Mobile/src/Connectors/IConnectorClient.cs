/*
 * Defines a back-end client and the progress callback type its uploads take. The client exposes
 * the Azure Mobile Services user and a SignalR HubConnection and raises events for busy state and
 * unauthorized calls. Its InvokeApiAsync overloads send a named API call with an optional typed,
 * JSON or raw HttpContent body, an HTTP method, query parameters and a progress callback.
 */
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using Privelia.Service.Domain.Messages;
using Microsoft.AspNet.SignalR.Client;
using Microsoft.WindowsAzure.MobileServices;
using Newtonsoft.Json.Linq;

namespace Privelia.Mobile.Connectors
{
	/// <summary>
	/// Reports progress as a percentage plus byte counts, with userState passed as an untyped
	/// object. totalBytesToSend is nullable, so code deriving a fraction, such as 512 of 2048 bytes
	/// giving 25%, must check it for null first.
	/// </summary>
	public delegate void ProgressDelegate(int progressPercentage, object userState, long bytesSent, long? totalBytesToSend);
}

namespace Privelia.Mobile.Connectors.Contracts
{
	public interface IConnectorClient
	{
		event System.Action OnUnauthorizedException;

		/// <summary>
		/// Carries a bool, the same shape as the BusyUpdate event on IHttpProgressMessageHandler.
		/// </summary>
		event System.Action<bool> BusyUpdate;

		MobileServiceUser ServiceUser { get; }

		bool IsLoggedIn { get; }

		HubConnection HubConnection { get; }

		Task<LoginResponse> Login(string username, string password);

		void LoginWithToken(string userId, string authenticationToken);

		void LoginWithFacebook(System.Action<FacebookLoginResponse> result, bool registerFacebookAccount, bool rerequestCredentials);

		void Logout();

		Task<IHubProxy> GetChatHubProxy();

		Task EnsureHubsStarted();

		Task<T> InvokeApiAsync<T> (string apiName);

		Task<TU> InvokeApiAsync<T, TU> (string apiName, T body);

		Task<T> InvokeApiAsync<T> (string apiName, HttpMethod method, IDictionary<string, string> parameters);

		/// <summary>
		/// The generic overloads take a body of type T and return TU or T. The JToken overloads
		/// below take and return raw JSON, so callers choose between typed results and untyped
		/// payloads.
		/// </summary>
		Task<TU> InvokeApiAsync<T, TU> (string apiName, T body, HttpMethod method, IDictionary<string, string> parameters, ProgressDelegate progressCallback);

		Task<JToken> InvokeApiAsync (string apiName);

		Task<JToken> InvokeApiAsync (string apiName, JToken body);

		Task<JToken> InvokeApiAsync (string apiName, HttpMethod method, IDictionary<string, string> parameters);

		/// <summary>
		/// Sends prebuilt HttpContent instead of a typed body. Like the last JToken overload, its
		/// progressCallback defaults to null.
		/// </summary>
		Task<T> InvokeApiAsync<T>(string apiName, HttpContent content,  HttpMethod method,
			IDictionary<string, string> parameters, ProgressDelegate progressCallback = null);

		Task<JToken> InvokeApiAsync (string apiName, JToken body,HttpMethod method,IDictionary<string, string> parameters, ProgressDelegate progressCallback = null);

		void DisconnectHubs ();
	}
}
