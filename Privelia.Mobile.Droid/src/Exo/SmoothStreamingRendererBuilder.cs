using Com.Google.Android.Exoplayer;
using Com.Google.Android.Exoplayer.Extractor;
using Com.Google.Android.Exoplayer.Upstream;
using Privelia.Mobile.Droid.Exo.DRM;

namespace Privelia.Mobile.Droid.Exo
{
	/// <summary>
	/// Builds renderers for a video streamed from the Privelia service.
	/// </summary>
	public class SmoothStreamingRendererBuilder : IRendererBuilder
	{
		private readonly string userAgent;
		private readonly string url;
		private readonly string contentId;
		private readonly IMediaDrmCallback drmCallback;

		/// <summary>
		/// Initializes a new instance of the <see cref="SmoothStreamingRendererBuilder"/> class.
		/// </summary>
		/// <param name="userAgent">User agent of the requests.</param>
		/// <param name="url">URL of the video.</param>
		/// <param name="contentId">Id of the content, for logging.</param>
		/// <param name="drmCallback">Callback for protected content; null for unprotected content.</param>
		public SmoothStreamingRendererBuilder(string userAgent, string url, string contentId, IMediaDrmCallback drmCallback)
		{
			this.userAgent = userAgent;
			this.url = url;
			this.contentId = contentId;
			this.drmCallback = drmCallback;
		}

		public string Source
		{
			// Id and URL joined by one space. E.g. id "a1" and URL u give "a1 u".
			get { return contentId + " " + url; }
		}

		public void BuildRenderers(VideoPlayer player)
		{
			// Any DRM callback makes the build fail. The error reaches the player's error
			// listeners, and nothing is prepared.
			if (drmCallback != null)
			{
				player.OnRenderersError(new System.NotSupportedException("Protected content is not supported."));
				return;
			}

			// Both renderers share one extractor source over the URL, requested with the given
			// user agent.
			var sampleSource = new ExtractorSampleSource(Android.Net.Uri.Parse(url), new DefaultUriDataSource(null, userAgent));
			player.OnRenderers(new MediaCodecVideoTrackRenderer(sampleSource), new MediaCodecAudioTrackRenderer(sampleSource));
		}
	}
}
