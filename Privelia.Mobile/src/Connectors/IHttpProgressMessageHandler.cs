/*
 * A disposable HTTP handler that exposes an HttpMessageHandler, sends requests, raises a bool busy
 * event and takes a ProgressDelegate to register for the next request.
 */
using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace Privelia.Mobile.Connectors
{
	public interface IHttpProgressMessageHandler : IDisposable
	{
		event Action<bool> BusyUpdate;

		HttpMessageHandler MessageHandler { get; }

		Task<HttpResponseMessage> SendAsync (HttpRequestMessage request, CancellationToken cancellationToken);

		void RegisterForNextRequestProgress (ProgressDelegate callback);
	}
}
