using Android.Content;
using Com.Google.Android.Exoplayer;
using Com.Google.Android.Exoplayer.Extractor;
using Com.Google.Android.Exoplayer.Upstream;

namespace Privelia.Mobile.Droid.Exo
{
	/// <summary>
	/// Builds renderers for a video file on the device.
	/// </summary>
	public class LocalFileRendererBuilder : IRendererBuilder
	{
		private readonly string path;
		private readonly Context context;
		private readonly string userAgent;

		/// <summary>
		/// Initializes a new instance of the <see cref="LocalFileRendererBuilder"/> class.
		/// </summary>
		/// <param name="path">Path of the file.</param>
		/// <param name="context">Context.</param>
		/// <param name="userAgent">User agent; null for none.</param>
		public LocalFileRendererBuilder(string path, Context context, string userAgent)
		{
			this.path = path;
			this.context = context;
			this.userAgent = userAgent;
		}

		public string Source
		{
			// The path alone identifies the load in the info and error listeners.
			get { return path; }
		}

		public void BuildRenderers(VideoPlayer player)
		{
			// One extractor source feeds both renderers, so video and audio come from the same
			// read of the file.
			var sampleSource = new ExtractorSampleSource(Android.Net.Uri.Parse(path), new DefaultUriDataSource(context, userAgent));
			// Video first, then audio, which is the order OnRenderers expects.
			player.OnRenderers(new MediaCodecVideoTrackRenderer(sampleSource), new MediaCodecAudioTrackRenderer(sampleSource));
		}
	}
}
