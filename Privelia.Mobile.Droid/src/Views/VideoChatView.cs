using Android.Content;
using Privelia.Mobile.Model;

namespace Privelia.Mobile.Droid.Views
{
	/// <summary>
	/// Video player view dedicated to being used in chat.
	/// </summary>
	public sealed class VideoChatView : VideoPlayerView
	{
		private string currentVideoUrl;

		/// <summary>
		/// Initializes a new instance of the <see cref="Privelia.Mobile.Droid.Views.VideoChatView"/> class.
		/// </summary>
		/// <param name="context">Context.</param>
		public VideoChatView(Context context) : base(context) {
			LoopPlayback = true;
			Muted = true;
		}

		/// <summary>
		/// Gets or sets the current video URL.
		/// </summary>
		/// <value>The current video URL.</value>
		public string CurrentVideoUrl
		{
			get
			{
				return currentVideoUrl;
			}
			set
			{
				currentVideoUrl = value;
				// Every assignment reloads the player, even when the URL is unchanged.
				EnsureAssetLoadedFromVideoScene();
			}
		}

		/// <summary>
		/// Raises the ready to play event.
		/// </summary>
		protected override void OnReadyToPlay()
		{
			base.OnReadyToPlay();
			// Chat videos start on their own once ready.
			Play();
		}

		private void EnsureAssetLoadedFromVideoScene()
		{
			// A null, empty or whitespace URL is passed on as null rather than as the blank
			// string.
			if (string.IsNullOrWhiteSpace(CurrentVideoUrl))
			{
				LoadPlayerItem(null, false);
			}
			else
			{
				LoadPlayerItem(CurrentVideoUrl, false);
			}
		}
	}
}
