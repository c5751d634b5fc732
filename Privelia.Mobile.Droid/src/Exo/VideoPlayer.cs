using System;
using System.Collections.Generic;
using Android.Views;
using Com.Google.Android.Exoplayer;
using Com.Google.Android.Exoplayer.Util;

namespace Privelia.Mobile.Droid.Exo
{
	/// <summary>
	/// An ExoPlayer with a video and an audio renderer, built by an <see cref="IRendererBuilder"/>: play control,
	/// surface, mute and background handling, and listeners for its state.
	/// </summary>
	public class VideoPlayer : IExoPlayerListener
	{
		/// <summary>
		/// Video and audio. This must match the two renderers passed to player.Prepare in
		/// OnRenderers.
		/// </summary>
		private const int RendererCount = 2;

		private readonly IRendererBuilder rendererBuilder;
		private readonly IExoPlayer player;
		private readonly List<IListener> listeners = new List<IListener>();
		private ITextListener textListener;
		private IInfoListener infoListener;
		private IInternalErrorListener internalErrorListener;
		private TrackRenderer videoRenderer;
		private TrackRenderer audioRenderer;
		private Surface surface;
		private bool muted;
		private bool backgrounded;

		/// <summary>
		/// Initializes a new instance of the <see cref="VideoPlayer"/> class.
		/// </summary>
		/// <param name="rendererBuilder">Builds the renderers of the media to play.</param>
		public VideoPlayer(IRendererBuilder rendererBuilder)
		{
			this.rendererBuilder = rendererBuilder;
			player = ExoPlayerFactory.NewInstance(RendererCount);
			player.AddListener(this);
			PlayerControl = new PlayerControl(player);
		}

		/// <summary>
		/// Gets or sets what to do when loading the media was given up.
		/// </summary>
		public Action OnLoadCancelled { get; set; }

		/// <summary>
		/// Gets the play/pause control.
		/// </summary>
		public PlayerControl PlayerControl { get; private set; }

		/// <summary>
		/// Gets the duration in milliseconds.
		/// </summary>
		public long Duration
		{
			get { return player.Duration; }
		}

		/// <summary>
		/// Gets the position in milliseconds.
		/// </summary>
		public long CurrentPosition
		{
			get { return player.CurrentPosition; }
		}

		/// <summary>
		/// Gets or sets a value indicating whether the sound is off.
		/// </summary>
		public bool Muted
		{
			get
			{
				return muted;
			}
			set
			{
				muted = value;
				PushVolume();
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether the player plays without showing its video.
		/// </summary>
		public bool Backgrounded
		{
			get
			{
				return backgrounded;
			}
			set
			{
				backgrounded = value;
				// The stored surface is kept while backgrounded, so clearing the flag shows the
				// video on it again.
				PushSurface(false);
			}
		}

		/// <summary>
		/// Gets or sets the surface the video is shown on.
		/// </summary>
		public Surface Surface
		{
			get
			{
				return surface;
			}
			set
			{
				surface = value;
				PushSurface(false);
			}
		}

		public int GetPlaybackState()
		{
			return player.PlaybackState;
		}

		/// <summary>
		/// Takes the video off its surface and waits until it is.
		/// </summary>
		public void BlockingClearSurface()
		{
			// Cleared first so that PushSurface sends null. Blocking returns only after the
			// renderer has handled the message.
			surface = null;
			PushSurface(true);
		}

		public void AddListener(IListener listener)
		{
			listeners.Add(listener);
		}

		public void SetTextListener(ITextListener listener)
		{
			textListener = listener;
		}

		public void SetInfoListener(IInfoListener listener)
		{
			infoListener = listener;
		}

		public void SetInternalErrorListener(IInternalErrorListener listener)
		{
			internalErrorListener = listener;
		}

		/// <summary>
		/// Builds the renderers and prepares the media.
		/// </summary>
		public void Prepare()
		{
			// The load start is reported before building, because a builder can call OnRenderers
			// or OnRenderersError before BuildRenderers returns.
			infoListener?.OnLoadStarted(rendererBuilder.Source);
			rendererBuilder.BuildRenderers(this);
		}

		/// <summary>
		/// Called by the renderer builder with the video and the audio renderer.
		/// </summary>
		public void OnRenderers(TrackRenderer video, TrackRenderer audio)
		{
			videoRenderer = video;
			audioRenderer = audio;
			// Surface and volume set before Prepare are only stored, because both push methods do
			// nothing until the renderers exist. They are sent here so the renderers start with
			// them.
			PushSurface(false);
			PushVolume();
			player.Prepare(videoRenderer, audioRenderer);
		}

		/// <summary>
		/// Called by the renderer builder when the renderers cannot be built.
		/// </summary>
		public void OnRenderersError(Exception e)
		{
			internalErrorListener?.OnLoadError(rendererBuilder.Source, e);
			// Iterating over a copy lets a listener add listeners while it is being told, without
			// breaking the loop.
			foreach (var listener in listeners.ToArray())
			{
				listener.OnError(e);
			}
		}

		public void SeekTo(long positionMs)
		{
			player.SeekTo(positionMs);
		}

		public void Release()
		{
			surface = null;
			player.Release();
		}

		public void OnPlayerStateChanged(bool playWhenReady, int playbackState)
		{
			// Fires on every change reported with the ready state, not only the first one.
			if (playbackState == ExoPlayer.StateReady)
			{
				infoListener?.OnLoadCompleted(rendererBuilder.Source);
			}

			foreach (var listener in listeners.ToArray())
			{
				listener.OnStateChanged(playWhenReady, playbackState);
			}
		}

		public void OnPlayWhenReadyCommitted()
		{
		}

		/// <summary>
		/// Reports the error; an error while loading means the load was given up.
		/// </summary>
		public void OnPlayerError(ExoPlaybackException error)
		{
			internalErrorListener?.OnLoadError(rendererBuilder.Source, error);
			foreach (var listener in listeners.ToArray())
			{
				listener.OnError(error);
			}

			// Any player error is treated as a given-up load, after the listeners have been told.
			OnLoadCancelled?.Invoke();
		}

		private void PushSurface(bool blockForSurfacePush)
		{
			if (videoRenderer == null)
			{
				return;
			}

			// A backgrounded player sends null but keeps the stored surface for later.
			var shown = backgrounded ? null : surface;
			if (blockForSurfacePush)
			{
				player.BlockingSendMessage(videoRenderer, MediaCodecVideoTrackRenderer.MsgSetSurface, shown);
			}
			else
			{
				player.SendMessage(videoRenderer, MediaCodecVideoTrackRenderer.MsgSetSurface, shown);
			}
		}

		private void PushVolume()
		{
			if (audioRenderer != null)
			{
				// Volume is 0 when muted, otherwise full volume 1.
				player.SendMessage(audioRenderer, MediaCodecAudioTrackRenderer.MsgSetVolume, muted ? 0f : 1f);
			}
		}
	}
}
