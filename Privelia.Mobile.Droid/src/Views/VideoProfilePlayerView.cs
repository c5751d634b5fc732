using Android.Content;
using Privelia.Mobile.Model;

namespace Privelia.Mobile.Droid.Views
{
	/// <summary>
	/// A video view used to play profile videos.
	/// </summary>
	public sealed class VideoProfilePlayerView : VideoPlayerView
	{
		private Profile currentVideo;

		/// <summary>
		/// Initializes a new instance of the <see cref="Privelia.Mobile.Droid.Views.VideoProfilePlayerView"/> class.
		/// </summary>
		/// <param name="context">Context.</param>
		public VideoProfilePlayerView(Context context) : base(context) {
		}

		/// <summary>
		/// Gets or sets the current video scene.
		/// </summary>
		/// <value>The current video asset.</value>
		public Profile CurrentVideo
		{
			get
			{
				return currentVideo;
			}
			set
			{
				currentVideo = value;
				// Every assignment reloads the player, even with the same profile; assigning null
				// loads null.
				EnsureAssetLoadedFromVideoScene();
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether this <see cref="Privelia.Mobile.Droid.Views.VideoProfilePlayerView"/> should start play.
		/// </summary>
		/// <value><c>true</c> if start play when ready; otherwise, <c>false</c>.</value>
		public bool StartPlayWhenReady { get; set; }

		/// <summary>
		/// Raises the ready to play event.
		/// </summary>
		protected override void OnReadyToPlay()
		{
			base.OnReadyToPlay();

			// The flag is read only here, so setting it after the item is ready does not start
			// playback.
			if (StartPlayWhenReady)
			{
				Play();
			}
		}

		private void EnsureAssetLoadedFromVideoScene()
		{
			// A missing profile and a blank FullVideoUrl both load null.
			if (CurrentVideo == null || string.IsNullOrWhiteSpace(CurrentVideo.FullVideoUrl))
			{
				LoadPlayerItem(null, false);
			}
			else
			{
				LoadPlayerItem(CurrentVideo.FullVideoUrl, false);
			}
		}
	}
}
