/*
 * Polls playback position on an Android Handler message loop and reports it to a callback as a
 * fraction of the duration. Whichever player the constructor was given is polled. StartListening
 * posts the first message, and each handled message queues the next one. The loop keeps running
 * until StopListening removes the pending message.
 */
using System;
using Android.OS;
using Android.Media;
using Privelia.Mobile.Droid.Exo;

namespace Privelia.Mobile.Droid.Views
{	
	/// <summary>
	/// Video player progress handler.
	/// </summary>
	public class VideoPlayerProgressHandler : Handler
	{
		/// <summary>
		/// What code shared by StartListening, StopListening and HandleMessage, so that only this
		/// loop's messages are queued, removed and handled.
		/// </summary>
		private const int ProgressMessage = 234;
		private readonly VideoPlayer player;
		private readonly MediaPlayer mediaPlayer;
		private readonly Action<double> onProgressChanged;

		/// <summary>
		/// Initializes a new instance of the <see cref="Privelia.Mobile.Droid.Views.VideoPlayerProgressHandler"/> class.
		/// </summary>
		/// <param name="player">Player.</param>
		/// <param name="onProgressChanged">On progress changed.</param>
		public VideoPlayerProgressHandler(VideoPlayer player, Action<double> onProgressChanged)
		{
			this.player = player;
			this.onProgressChanged = onProgressChanged;
		}

		public VideoPlayerProgressHandler(MediaPlayer player, Action<double> onProgressChanged)
		{
			this.mediaPlayer = player;
			this.onProgressChanged = onProgressChanged;
		}

		/// <summary>
		/// Starts listening.
		/// </summary>
		public void StartListening()
		{
			SendEmptyMessage(ProgressMessage);
		}

		/// <summary>
		/// Stops listening.
		/// </summary>
		public void StopListening()
		{
			RemoveMessages(ProgressMessage);
		}

		/// <summary>
		/// Handles the message.
		/// </summary>
		/// <param name="msg">Data message.</param>
		public override void HandleMessage(Message msg)
		{
			base.HandleMessage(msg);

			// Messages with any other What code are ignored and do not re-arm the loop.
			if (msg.What != ProgressMessage)
			{
				return;
			}

			try
			{
				// Progress is reported only while the player is playing. For example, position
				// 3000 ms of 12000 ms reports 0.25, then the next poll follows in 200 ms.
				if (mediaPlayer != null && mediaPlayer.IsPlaying)
				{
					onProgressChanged(mediaPlayer.CurrentPosition / (double)mediaPlayer.Duration);
					SendEmptyMessageDelayed(ProgressMessage, 200);
				}
				else if (player != null && player.GetPlaybackState() == Com.Google.Android.Exoplayer.ExoPlayer.StateReady)
				{
					onProgressChanged(player.CurrentPosition / (double)player.Duration);
					SendEmptyMessageDelayed(ProgressMessage, 200);
				}
				else
				{
					// While neither player can report, polling continues at the slower 500 ms
					// rate, so the loop resumes reporting without a new StartListening.
					SendEmptyMessageDelayed(ProgressMessage, 500);
				}
			}
			catch (Exception e)
			{
				Logger.Current.Debug("Error in HandleMessage. Exception {0}", e);
				SendEmptyMessageDelayed(ProgressMessage, 500);
				StopListening();
			}
		}
	}
}
