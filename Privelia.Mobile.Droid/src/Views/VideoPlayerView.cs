using System;
using Android.Content;
using Android.Content.PM;
using Android.Media;
using Android.OS;
using Com.Google.Android.Exoplayer;
using Com.Google.Android.Exoplayer.Upstream;
using Privelia.Mobile.Droid.Exo;
using Privelia.Mobile.Droid.Exo.DRM;
using Privelia.Mobile.Forms.ViewModels;

namespace Privelia.Mobile.Droid.Views
{
	/// <summary>
	/// A surface view to play videos.
	/// </summary>
	public abstract class VideoPlayerView : VideoSurfaceView, Android.Views.ISurfaceHolderCallback, IListener, ITextListener
	{
		private VideoPlayer mediaPlayer;
		private VideoPlayerProgressHandler progressHandler;
		private string currentItem;
		private bool muted;
		private EventLogger eventLogger;
		private Android.Views.Surface currentSurface;
		private bool localFile;
		/// <summary>
		/// Starts true. Status reports WaitingForContent, and Play, Pause, Replay and SeekTo do
		/// nothing until StateReady or OnError clears it.
		/// </summary>
		private bool loading = true;

		/// <summary>
		/// Initializes a new instance of the <see cref="Privelia.Mobile.Droid.Views.VideoPlayerView"/> class.
		/// </summary>
		/// <param name="context">Context.</param>
		protected VideoPlayerView(Android.Content.Context context) : base(context)
		{
			// Gets surface lifecycle callbacks; the player can only render once a valid surface
			// exists.
			Holder.AddCallback(this);
		}

		/// <summary>
		/// Occurs when progress changed.
		/// </summary>
		public event VideoProgressChanged ProgressChanged;

		/// <summary>
		/// Occurs when status changed.
		/// </summary>
		public event VideoStatusChanged StatusChanged;

		/// <summary>
		/// Forwarded from each VideoPlayer created in EnsureMediaPlayer.
		/// </summary>
		public System.Action OnLoadCancelled { get; set; }
		#region public properties

		/// <summary>
		/// Get the Starting timespan of the player.
		/// </summary>
		/// <value>The start time.</value>
		public virtual TimeSpan StartTime
		{
			get { return TimeSpan.Zero; }
		}

		/// <summary>
		/// Gets the progress (between 0 and 1).
		/// </summary>
		/// <value>The progress.</value>
		public double Progress
		{
			get
			{
				// Guards the division below while the duration is still unknown.
				if (mediaPlayer == null || mediaPlayer.Duration == 0)
				{
					return 0;
				}
				else
				{
					return (double)mediaPlayer.CurrentPosition / (double)mediaPlayer.Duration;
				}
			}
		}

		/// <summary>
		/// Gets the status.
		/// </summary>
		/// <value>The status.</value>
		public VideoStatus Status
		{
			get
			{
				if (mediaPlayer == null || mediaPlayer.PlayerControl == null || loading || CurrentItem == null)
				{
					return VideoStatus.WaitingForContent;
				}
				else
				{
					if (!mediaPlayer.PlayerControl.IsPlaying)
					{
						return VideoStatus.Stopped;
					}
					else
					{
						return VideoStatus.Playing;
					}
				}
			}
		}
		#endregion

		/// <summary>
		/// Gets or sets a value indicating whether this <see cref="Privelia.Mobile.Droid.Views.VideoPlayerView"/> should loop playback or not.
		/// </summary>
		/// <value><c>true</c> if loop playback; otherwise, <c>false</c>.</value>
		protected bool LoopPlayback { get; set; }

		/// <summary>
		/// Gets the current item.
		/// </summary>
		/// <value>The current item.</value>
		protected string CurrentItem
		{
			get { return currentItem; }
		}

		/// <summary>
		/// Gets the item description.
		/// </summary>
		/// <value>The item description.</value>
		protected string ItemDescription
		{
			get { return CurrentItem ?? "no item"; }
		}

		/// <summary>
		/// Gets or sets a value indicating whether this <see cref="Privelia.Mobile.Droid.Views.VideoPlayerView"/> is muted.
		/// </summary>
		/// <value><c>true</c> if muted; otherwise, <c>false</c>.</value>
		protected bool Muted
		{
			get
			{
				return muted;
			}
			set
			{
				muted = value;

				if (mediaPlayer != null)
				{
					mediaPlayer.Muted = value;
				}
			}
		}

		#region public methods

		/// <summary>
		/// Replay this instance.
		/// </summary>
		public void Replay()
		{
			if (mediaPlayer == null || loading)
			{
				return;
			}

			// Unlike Play and Pause, this runs on the calling thread.
			progressHandler.StartListening();
			mediaPlayer.SeekTo(0);
			mediaPlayer.PlayerControl.Start();
		}

		/// <summary>
		/// Play this instance.
		/// </summary>
		public void Play()
		{
			if (mediaPlayer == null || loading)
			{
				return;
			}

			// Reattaches the surface if the player was backgrounded.
			OnBeforePlay();

			if (CurrentItem == null)
			{
				return;
			}

			// The player may be released before this runs on the main thread, hence the second
			// null check.
			Xamarin.Forms.Device.BeginInvokeOnMainThread(() => {
				if (mediaPlayer == null) return;
				mediaPlayer.PlayerControl.Start();
				progressHandler.StartListening();
				Logger.Current.Debug("Play video: {0}", ItemDescription);
				if (StatusChanged != null)
				{
					StatusChanged(new VideoStatusChangedEventArgs(Status));
				}
			});
		}

		/// <summary>
		/// Pause this instance.
		/// </summary>
		public void Pause()
		{
			if (mediaPlayer == null || loading)
			{
				return;
			}

			Xamarin.Forms.Device.BeginInvokeOnMainThread(() =>
			{
				if (mediaPlayer == null) return;
				mediaPlayer.PlayerControl.Pause();
				mediaPlayer.PlayerControl.Pause();
				progressHandler.StopListening();
				if (StatusChanged != null)
				{
					StatusChanged(new VideoStatusChangedEventArgs(Status));
				}
			});
		}

		/// <summary>
		/// Seeks to.
		/// </summary>
		/// <param name="time">Time.</param>
		public void SeekTo(TimeSpan time)
		{
			if (mediaPlayer == null || loading)
			{
				return;
			}

			// Converts to milliseconds, for example 1.5 s to 1500.
			mediaPlayer.SeekTo((int)time.TotalMilliseconds);
		}

		/// <summary>
		/// Sends to background.
		/// </summary>
		public void SendToBackground()
		{
			if (mediaPlayer != null)
			{
				// Cleared again on StateReady or in OnBeforePlay.
				mediaPlayer.Backgrounded = true;
			}
		}
		#endregion

		#region ISurfaceHolderCallback implementation

		/// <summary>
		/// Override
		/// </summary>
		/// <param name="holder">Holder.</param>
		/// <param name="format">Format.</param>
		/// <param name="width">Width.</param>
		/// <param name="height">Height.</param>
		public void SurfaceChanged(Android.Views.ISurfaceHolder holder, Android.Graphics.Format format, int width, int height)
		{
			Logger.Current.Debug("Surface changed; is valid: {0} .", holder.Surface.IsValid);
			// Invalid surfaces are ignored, so the last valid surface stays in use.
			if (!holder.Surface.IsValid)
			{
				return;
			}

			currentSurface = holder.Surface;
		}

		/// <summary>
		/// Surface created.
		/// </summary>
		/// <param name="holder">Holder.</param>
		public void SurfaceCreated(Android.Views.ISurfaceHolder holder)
		{
			Logger.Current.Debug("Surface created; is valid: {0} .", holder.Surface.IsValid);
			if (!holder.Surface.IsValid)
			{
				return;
			}

			currentSurface = holder.Surface;
			if (mediaPlayer != null)
			{
				mediaPlayer.Surface = holder.Surface;
			}
			else
			{
				// A player released on detach is recreated once a surface exists again, if an item
				// is still set.
				if (!string.IsNullOrEmpty(CurrentItem))
				{
					EnsureMediaPlayer();
				}
			}
		}

		/// <summary>
		/// Surface destroyed.
		/// </summary>
		/// <param name="holder">Holder.</param>
		public void SurfaceDestroyed(Android.Views.ISurfaceHolder holder)
		{
			Logger.Current.Debug("Surface destroyed.");
			if (mediaPlayer != null)
			{
				// currentSurface still refers to the destroyed surface; the IsValid checks
				// elsewhere keep it from being reattached.
				mediaPlayer.BlockingClearSurface();
			}
		}
		#endregion

		#region IListener implementation

		/// <summary>
		/// State changed.
		/// </summary>
		/// <param name="playWhenReady">If set to <c>true</c> play when ready.</param>
		/// <param name="playbackState">Playback state.</param>
		public void OnStateChanged(bool playWhenReady, int playbackState)
		{
			switch (playbackState)
			{
				case ExoPlayer.StateEnded:
					if (LoopPlayback)
					{
						mediaPlayer.SeekTo(0);
					}
					break;
				case ExoPlayer.StateReady:
					// Cleared before StatusChanged fires, so listeners see Stopped or Playing
					// rather than WaitingForContent.
					loading = false;
					Visibility = Android.Views.ViewStates.Visible;

					mediaPlayer.Backgrounded = false;
					if (currentSurface != null && currentSurface.IsValid)
					{
						mediaPlayer.Surface = currentSurface;
					}
					OnReadyToPlay();
					if (StatusChanged != null)
					{
						StatusChanged(new VideoStatusChangedEventArgs(Status));
					}
					break;
			}
		}

		/// <summary>
		/// Error handling.
		/// </summary>
		/// <param name="e">E.</param>
		public void OnError(Exception e)
		{
			Logger.Current.Error("Error with video", e);

			// Clearing loading makes Status follow the player and lets Play and Pause act again.
			loading = false;
			if (StatusChanged != null)
			{
				StatusChanged(new VideoStatusChangedEventArgs(Status));
			}
		}

		/// <summary>
		/// Video size changed.
		/// </summary>
		/// <param name="width">Width.</param>
		/// <param name="height">Height.</param>
		/// <param name="pixelWidthHeightRatio">Pixel width height ratio.</param>
		public void OnVideoSizeChanged(int width, int height, float pixelWidthHeightRatio)
		{
			// A zero Handle means the Java peer is gone, and the callback can still arrive after
			// that.
			if (Handle == IntPtr.Zero)
			{
				return;
			}

			// Aspect ratio, for example 1280 × 1.0 / 720 ≈ 1.78. A zero height falls back to 1.
			SetVideoWidthHeightRatio(height == 0 ? 1 : width * pixelWidthHeightRatio / height);
		}
		#endregion

		#region ITextListener implementation

		public void OnText(string text)
		{
		}

		#endregion

		#region Android overrides

		/// <summary>
		/// Detached from window.
		/// </summary>
		protected override void OnDetachedFromWindow()
		{
			base.OnDetachedFromWindow();
			ReleaseMediaPlayer();
		}

		/// <summary>
		/// Dispose the specified disposing.
		/// </summary>
		/// <param name="disposing">If set to <c>true</c> disposing.</param>
		protected override void Dispose(bool disposing)
		{
			ReleaseMediaPlayer();
			base.Dispose(disposing);
		}
		#endregion

		#region protected methods

		/// <summary>
		/// loads a video item into this instance.
		/// </summary>
		/// <param name="path">Path.</param>
		/// <param name="isLocalFile">If set to <c>true</c> path is a local file.</param>
		protected void LoadPlayerItem(string path, bool isLocalFile)
		{
			if (path != null && !isLocalFile)
			{
				// Strips the format marker from streaming URLs. It also happens before the
				// comparison below, so both forms of a URL count as the same item.
				path = path.Replace("(format=m3u8-aapl)", string.Empty);
			}

			// An unchanged remote item is kept playing. A local path is reloaded even when
			// unchanged.
			if (CurrentItem == path && !isLocalFile)
			{
				return;
			}

			Logger.Current.Debug("LoadPlayerItem: {0}", path);

			loading = true;
			Visibility = Android.Views.ViewStates.Invisible;

			if (mediaPlayer != null)
			{
				mediaPlayer.Backgrounded = true;
			}

			ReleaseMediaPlayer();

			// Raised after the release while loading is true, so listeners get WaitingForContent.
			if (StatusChanged != null)
			{
				StatusChanged(new VideoStatusChangedEventArgs(Status));
			}

			// A null or empty path clears the item and leaves no player.
			if (string.IsNullOrEmpty(path))
			{
				currentItem = null;
				return;
			}

			currentItem = path;
			// Must be set before EnsureMediaPlayer, which chooses the renderer builder from it.
			localFile = isLocalFile;
			EnsureMediaPlayer();
		}

		/// <summary>
		/// Called once the video has been loaded.
		/// </summary>
		protected virtual void OnReadyToPlay()
		{

		}
		#endregion

		//We need to reconnect our player & surface as it seems it's impossible to disconnect it
		//without destroying surface.
		private void OnBeforePlay()
		{
			if (mediaPlayer != null && mediaPlayer.Backgrounded)
			{
				mediaPlayer.Backgrounded = false;
				if (currentSurface != null && currentSurface.IsValid)
				{
					mediaPlayer.Surface = currentSurface;
				}
			}
		}

		private void ReleaseMediaPlayer()
		{
			// Polling stops before the player is released.
			progressHandler?.StopListening();

			if (mediaPlayer == null)
			{
				return;
			}

			mediaPlayer.Release();
			mediaPlayer = null;
		}

		private void EnsureMediaPlayer()
		{
			if (Build.Manufacturer == "Xamarin")
			{
				// if it's running in the simulator
				return;
			}

			if (mediaPlayer != null)
			{
				return;
			}

			IRendererBuilder rendererBuilder;
			if (localFile)
			{
				rendererBuilder = new LocalFileRendererBuilder(CurrentItem, Context, null);
			}
			else
			{
				rendererBuilder = new SmoothStreamingRendererBuilder(GetUserAgent(), currentItem, Guid.NewGuid().ToString(), null);
			}

			mediaPlayer = new VideoPlayer(rendererBuilder);
			mediaPlayer.AddListener(this);
			mediaPlayer.SetTextListener(this);

			eventLogger = new EventLogger();
			eventLogger.StartSession();

			mediaPlayer.AddListener(eventLogger);
			mediaPlayer.SetInfoListener(eventLogger);
			mediaPlayer.SetInternalErrorListener(eventLogger);
			// Applies a Muted value set while no player existed.
			mediaPlayer.Muted = Muted;
            mediaPlayer.OnLoadCancelled = () =>
            {
                OnLoadCancelled?.Invoke();
            };
			mediaPlayer.Prepare();
			// If no valid surface exists yet, SurfaceCreated attaches it later.
			if (currentSurface != null && currentSurface.IsValid)
			{
				mediaPlayer.Surface = currentSurface;
			}

			// The ratio passed in is ignored; Progress is read from the field again.
			progressHandler = new VideoPlayerProgressHandler(mediaPlayer, p =>
			{
				if (ProgressChanged != null)
				{
					ProgressChanged(new VideoProgressChangedEventArgs(Progress));
				}
			});
		}

		private string GetUserAgent()
		{
			string versionName;

			try
			{
				string packageName = Context.PackageName;
				PackageInfo info = Context.PackageManager.GetPackageInfo(packageName, 0);
				versionName = info.VersionName;
			}
			catch (PackageManager.NameNotFoundException e)
			{
				Logger.Current.Warning("Couldn't parse versionname", e);
				// The user agent is still built, with "?" as the version.
				versionName = "?";
			}

			return "PriveliaPlayer/" + versionName + " (Linux;Android " + Build.VERSION.Release + ") " + "ExoPlayerLib/1.1.0";
		}
	}
}
