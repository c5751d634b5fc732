using System;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using ModernHttpClient;
using Privelia.Mobile.Connectors;

namespace Privelia.Mobile.Droid.Services
{
	/// <summary>
	/// Android implementation of the <see cref="IHttpProgressMessageHandler"/>: sends requests through the native
	/// network stack, tells when it is busy and reports the upload progress of a request.
	/// </summary>
	public class HttpProgressMessageHandler : DelegatingHandler, IHttpProgressMessageHandler
	{
		/// <summary>
		/// Copy chunk size; progress is reported once per chunk.
		/// </summary>
		private const int BufferSize = 64 * 1024;

		/// <summary>
		/// Holds the callback for one request only; SendAsync takes and clears it.
		/// </summary>
		private ProgressDelegate nextRequestProgress;

		/// <summary>
		/// Initializes a new instance of the <see cref="HttpProgressMessageHandler"/> class.
		/// </summary>
		public HttpProgressMessageHandler() : base(new NativeMessageHandler())
		{
		}

		/// <summary>
		/// Occurs when a request starts (true) and ends (false).
		/// </summary>
		public event Action<bool> BusyUpdate;

		/// <summary>
		/// Gets the handler to create an HttpClient with.
		/// </summary>
		public HttpMessageHandler MessageHandler
		{
			// The handler is its own message handler, so an HttpClient built on it sends through
			// the SendAsync below.
			get { return this; }
		}

		/// <summary>
		/// Reports the upload progress of the next request to the callback.
		/// </summary>
		public void RegisterForNextRequestProgress(ProgressDelegate callback)
		{
			nextRequestProgress = callback;
		}

		Task<HttpResponseMessage> IHttpProgressMessageHandler.SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
		{
			// Routes interface calls through the override so they also get progress and busy
			// events.
			return SendAsync(request, cancellationToken);
		}

		/// <summary>
		/// Sends the request; the content of the request registered for progress reports how much is sent.
		/// </summary>
		protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
		{
			// Takes and clears the callback in one atomic step, so only one request receives it. A
			// request without content still clears it, and the callback then never fires.
			var progress = Interlocked.Exchange(ref nextRequestProgress, null);
			if (progress != null && request.Content != null)
			{
				request.Content = new ProgressContent(request.Content, progress);
			}

			// The false event is raised in finally, so every true is paired with a false even when
			// the send throws or is cancelled.
			BusyUpdate?.Invoke(true);
			try
			{
				return await base.SendAsync(request, cancellationToken).ConfigureAwait(false);
			}
			finally
			{
				BusyUpdate?.Invoke(false);
			}
		}

		/// <summary>
		/// Content that reports how much of the content it wraps is sent.
		/// </summary>
		private sealed class ProgressContent : HttpContent
		{
			private readonly HttpContent content;
			private readonly ProgressDelegate progress;

			public ProgressContent(HttpContent content, ProgressDelegate progress)
			{
				this.content = content;
				this.progress = progress;
				// The headers are copied so the content type and length still go out with the
				// wrapped content.
				foreach (var header in content.Headers)
				{
					Headers.TryAddWithoutValidation(header.Key, header.Value);
				}
			}

			protected override async Task SerializeToStreamAsync(Stream stream, TransportContext context)
			{
				var total = content.Headers.ContentLength;
				var buffer = new byte[BufferSize];
				long sent = 0;
				using (var source = await content.ReadAsStreamAsync().ConfigureAwait(false))
				{
					int read;
					while ((read = await source.ReadAsync(buffer, 0, buffer.Length).ConfigureAwait(false)) > 0)
					{
						await stream.WriteAsync(buffer, 0, read).ConfigureAwait(false);
						sent += read;
						// Percent of the known length: 64 KiB of 256 KiB reports 25. An unknown or
						// zero length reports 0.
						progress(total > 0 ? (int)(sent * 100 / total.Value) : 0, null, sent, total);
					}
				}
			}

			/// <summary>
			/// A known length lets the request carry Content-Length; otherwise -1 and false.
			/// </summary>
			protected override bool TryComputeLength(out long length)
			{
				var total = content.Headers.ContentLength;
				length = total ?? -1;
				return total.HasValue;
			}

			protected override void Dispose(bool disposing)
			{
				// Disposing the wrapper disposes the wrapped content as well.
				if (disposing)
				{
					content.Dispose();
				}

				base.Dispose(disposing);
			}
		}
	}
}
