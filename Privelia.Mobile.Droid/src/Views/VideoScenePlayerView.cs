using System;
using Android.Content;
using Privelia.Mobile.Model;

namespace Privelia.Mobile.Droid.Views
{
	/// <summary>
	/// Plays one recorded scene between its start and end position.
	/// </summary>
	public sealed class VideoScenePlayerView : LocalVideoPlayerView
	{
		private VideoScene videoScene;

		/// <summary>
		/// Initializes a new instance of the <see cref="Privelia.Mobile.Droid.Views.VideoScenePlayerView"/> class.
		/// </summary>
		/// <param name="context">Context.</param>
		public VideoScenePlayerView(Context context) : base(context)
		{
		}

		/// <summary>
		/// Gets or sets the scene played.
		/// </summary>
		public VideoScene VideoScene
		{
			get
			{
				return videoScene;
			}
			set
			{
				videoScene = value;
				// A scene without a file name loads nothing, so the player is cleared instead of
				// given an empty file; the field still keeps the scene.
				LoadPlayerItem(value != null && !string.IsNullOrWhiteSpace(value.Filename) ? value : null, null);
			}
		}

		/// <summary>
		/// Gets or sets the position (in seconds) the scene starts playing at.
		/// </summary>
		public double StartPosition { get; set; }

		/// <summary>
		/// Gets or sets the position (in seconds) the scene stops playing at.
		/// </summary>
		public double EndPosition { get; set; }

		/// <summary>
		/// Gets the position the scene starts playing at.
		/// </summary>
		public override TimeSpan StartTime
		{
			get { return TimeSpan.FromSeconds(StartPosition); }
		}

		/// <summary>
		/// Pauses at the end position and goes back to the start position.
		/// </summary>
		protected override void OnPlayingTimeElapsed()
		{
			// An end at or before the start never stops playback. Otherwise playback pauses at the
			// end and rewinds, so the next play starts at the scene start.
			if (EndPosition > StartPosition && PositionInSeconds >= EndPosition)
			{
				Pause();
				SeekTo(StartTime);
			}
		}

		/// <summary>
		/// Goes to the start position once the scene is loaded.
		/// </summary>
		protected override void OnReadyToPlay()
		{
			// Seeks before the base handles readiness, so that handling already finds the player
			// at the scene start.
			SeekTo(StartTime);
			base.OnReadyToPlay();
		}
	}
}
