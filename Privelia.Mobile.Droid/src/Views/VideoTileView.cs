using Android.Content;
using Privelia.Mobile.Model;

namespace Privelia.Mobile.Droid.Views
{
	/// <summary>
	/// Video player view of a tile of the dating mosaic: plays the profile's mosaic video muted and looping.
	/// </summary>
	public sealed class VideoTileView : VideoPlayerView
	{
		private Profile currentVideo;

		/// <summary>
		/// Initializes a new instance of the <see cref="Privelia.Mobile.Droid.Views.VideoTileView"/> class.
		/// </summary>
		/// <param name="context">Context.</param>
		public VideoTileView(Context context) : base(context)
		{
			// Set in the constructor, before any item is loaded, so the first playback already
			// loops muted.
			LoopPlayback = true;
			Muted = true;
		}

		/// <summary>
		/// Gets or sets the profile whose mosaic video is played.
		/// </summary>
		public Profile CurrentVideo
		{
			get
			{
				return currentVideo;
			}
			set
			{
				currentVideo = value;
				// A null profile clears the tile instead of leaving the previous video playing.
				LoadPlayerItem(value == null ? null : value.MosaicVideoUrl, false);
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether the mosaic is shown.
		/// </summary>
		public bool MosaicVisible { get; set; }
	}
}
