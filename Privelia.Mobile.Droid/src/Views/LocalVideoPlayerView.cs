/*
 * Plays a local video file on a TextureView through an Android MediaPlayer, either alone or as one
 * scene of an ordered list so that progress spans the whole list. Loading a path releases any
 * existing player, builds a new one, and sets its data source and prepares it on a background
 * task. The Prepared callback clears the loading flag, shows the view, applies the crop transform
 * and starts playback if a play request arrived while loading. Play, Pause and Replay called
 * during loading only record or cancel that request. The surface texture callbacks tie the
 * player's lifetime to the view's drawing surface, and a progress handler created with each player
 * reports progress and gives subclasses a per-tick hook.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.Content;
using Android.Graphics;
using Android.Media;
using Android.Net;
using Android.Runtime;
using Android.Views;
using Privelia.Mobile.Forms.ViewModels;
using Privelia.Mobile.Model;
using Privelia.Mobile.Services.Contracts;
using Java.Lang;
using XLabs.Ioc;
using Exception = System.Exception;


namespace Privelia.Mobile.Droid.Views
{
    /// <summary>
    /// Subclasses choose what to play by calling LoadPlayerItem and react to playback through the
    /// empty virtual hooks, which this class calls from Play, LoadPlayerItem, the player callbacks
    /// and each progress tick.
    /// </summary>
    public abstract class LocalVideoPlayerView : TextureView, TextureView.ISurfaceTextureListener
    {
        /// <summary>
        /// Null until EnsureMediaPlayer creates it and set back to null by ReleaseMediaPlayer, so
        /// code that reads it has to allow for null.
        /// </summary>
        private MediaPlayer mediaPlayer;
        /// <summary>
        /// Created together with each player and bound to it; ReleaseMediaPlayer stops it before
        /// the player is released.
        /// </summary>
        private VideoPlayerProgressHandler progressHandler;
        /// <summary>
        /// Path or URI of the item being loaded or shown; kept after the surface is destroyed so
        /// OnSurfaceTextureAvailable can reload it.
        /// </summary>
        private string currentItem;
        /// <summary>
        /// Wraps the TextureView's SurfaceTexture; a player created while this is null gets a
        /// surface only when OnSurfaceTextureAvailable runs.
        /// </summary>
        private Surface currentSurface;

        /// <summary>
        /// True from construction and from each LoadPlayerItem until Prepared or an error arrives;
        /// while true, playback calls are deferred or ignored.
        /// </summary>
        private bool loading = true;
        private bool loopPlayback;
        private bool muted;
        /// <summary>
        /// Records a Play or Replay request made while loading; OnPrepared acts on it once and
        /// clears it, and Pause during loading cancels it.
        /// </summary>
        private bool startAfterLoad;

        internal ILocalFileService fileService;
        /// <summary>
        /// Set only through the scene overload of LoadPlayerItem; when this and videoScenes are
        /// both non-null, Progress is measured across the whole list.
        /// </summary>
        private VideoScene currentVideoScene;
        private List<VideoScene> videoScenes;

        protected LocalVideoPlayerView(Context context) : base(context)
        {
            // Stays invisible until OnPrepared, and goes invisible again on every new load.
            Visibility = ViewStates.Invisible;
            SurfaceTextureListener = this;
            fileService = Resolver.Resolve<ILocalFileService>();
        }

        #region Events

        public event VideoProgressChanged ProgressChanged;
        public event VideoStatusChanged StatusChanged;

        #endregion

        #region Properties

        /// <summary>
        /// Position Replay seeks to when no scene list is set; subclasses may override it.
        /// </summary>
        public virtual TimeSpan StartTime
        {
            get
            {
                return TimeSpan.Zero;
            }
        }
        public double Progress
        {
            get
            {
                // Duration is a divisor below, so a zero duration returns 0 instead of a NaN or
                // infinite result.
                if (mediaPlayer == null || loading || mediaPlayer.Duration == 0)
                {
                    return 0;
                }

                // Example: scenes of 10, 20 and 30 with the player halfway through the second give
                // duration 60 and previousDuration 10 (only lower Positions count), so 10/60 + 0.5
                // × 20/60 ≈ 0.333.
                if (currentVideoScene != null && videoScenes != null)
                {
                    var duration = 0.0;
                    var previousDuration = 0.0;
                    foreach (var videoScene in videoScenes)
                    {
                        duration += videoScene.VideoDuration;
                        if (videoScene.Position < currentVideoScene.Position)
                        {
                            previousDuration += videoScene.VideoDuration;
                        }
                    }
                    return previousDuration / duration + ((double)mediaPlayer.CurrentPosition / (double)mediaPlayer.Duration) * (currentVideoScene.VideoDuration / duration);
                }

                // Single item: fraction of the file played, from 0 to 1.
                return (double)mediaPlayer.CurrentPosition / (double)mediaPlayer.Duration;
            }
        }
        public double PositionInSeconds
        {
            get
            {
                if (mediaPlayer == null)
                {
                    return 0;
                }

                // CurrentPosition is in milliseconds.
                return mediaPlayer.CurrentPosition / 1000.0;
            }
        }

        public VideoStatus Status
        {
            get
            {
                // Unknown while no player exists, while loading or with no item; otherwise taken
                // from IsPlaying.
                if (mediaPlayer == null || loading || CurrentItem == null)
                {
                    return VideoStatus.Unknown;
                }

                return mediaPlayer.IsPlaying ? VideoStatus.Playing : VideoStatus.Paused;
            }
        }

        protected bool LoopPlayback
        {
            get
            {
                return loopPlayback;
            }
            set
            {
                // Stored so EnsureMediaPlayer applies it to the next player, and applied at once
                // to a current one; Muted below works the same way.
                loopPlayback = value;
                if (mediaPlayer != null)
                {
                    mediaPlayer.Looping = value;
                }
            }
        }

        protected string CurrentItem
        {
            get
            {
                return currentItem;
            }
        }

        protected string ItemDescription
        {
            get
            {
                return CurrentItem ?? "no item";
            }
        }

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
                    if (value)
                    {
                        mediaPlayer.SetVolume(0, 0);
                    }
                    else
                    {
                        mediaPlayer.SetVolume(1, 1);
                    }
                }
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// With a scene list, restarts from its first entry by reloading it and playing once
        /// prepared; otherwise seeks the current file to StartTime and starts it directly.
        /// </summary>
        public void Replay()
        {
            if (mediaPlayer == null || loading)
            {
                startAfterLoad = true;
                return;
            }
            if (videoScenes != null)
            {
                startAfterLoad = true;
                // FirstOrDefault gives null on an empty list, which LoadPlayerItem treats as
                // unloading the current item.
                var firstVideoScene = videoScenes.FirstOrDefault();
                LoadPlayerItem(firstVideoScene, videoScenes);
            }
            else
            {
                progressHandler.StartListening();
                mediaPlayer.SeekTo((int)StartTime.TotalMilliseconds);
                mediaPlayer.Start();
                if (StatusChanged != null)
                {
                    StatusChanged(new VideoStatusChangedEventArgs(Status));
                }
            }
        }

        public void Stop()
        {
            mediaPlayer.Stop();
        }

        public void Play()
        {
            if (mediaPlayer == null || loading)
            {
                startAfterLoad = true;
                return;
            }

            OnBeforePlay();

            // Checked only after OnBeforePlay has run; with no item nothing starts, no event is
            // raised and OnAfterPlay is not called.
            if (CurrentItem == null)
            {
                return;
            }

            mediaPlayer.Start();
            progressHandler.StartListening();

            Logger.Current.Debug("Play video: {0}", ItemDescription);
            if (StatusChanged != null)
            {
                StatusChanged(new VideoStatusChangedEventArgs(Status));
            }
            OnAfterPlay();
        }

        public void Pause()
        {
            if (mediaPlayer == null || loading)
            {
                // During loading there is no playing state to change, so only a pending start is
                // cancelled.
                startAfterLoad = false;
            }
            else
            {
                mediaPlayer.Pause();
                progressHandler.StopListening();
                if (StatusChanged != null)
                {
                    StatusChanged(new VideoStatusChangedEventArgs(Status));
                }
            }
        }

        public void SeekTo(TimeSpan time)
        {
            // Ignored, not deferred, while loading.
            if (mediaPlayer == null || loading)
            {
                return;
            }

            mediaPlayer.SeekTo((int)time.TotalMilliseconds);
        }

        /// <summary>
        /// Runs when PrepareAsync finishes; from here the video size is known, so the crop can be
        /// computed.
        /// </summary>
        public void OnPrepared(object sender, EventArgs args)
        {
            mediaPlayer.SetVideoScalingMode(VideoScalingMode.ScaleToFitWithCropping);
            Visibility = ViewStates.Visible;
            SetCropArea();

            Logger.Current.Debug("ReadyToPlay: {0}", ItemDescription);
            loading = false;

            OnReadyToPlay();

            // Acts once on a Play or Replay requested during loading.
            if (startAfterLoad)
            {
                Play();
                startAfterLoad = false;
            }
        }

        /// <summary>
        /// Ends the loading state and notifies listeners; currentItem is kept.
        /// </summary>
        public void OnError(object sender, MediaPlayer.ErrorEventArgs args)
        {
            Logger.Current.Error("Error '{1}' for item {0}", ItemDescription, args.What.ToString());
            loading = false;
            if (StatusChanged != null)
            {
                StatusChanged(new VideoStatusChangedEventArgs(Status));
            }
        }

        /// <summary>
        /// With an item already set, the whole item is reloaded so a new player is built on this
        /// surface; otherwise an existing player just receives the surface.
        /// </summary>
        public void OnSurfaceTextureAvailable(SurfaceTexture surface, int width, int height)
        {
            currentSurface = new Surface(surface);
            if (!string.IsNullOrEmpty(currentItem))
            {
                LoadPlayerItem(currentItem);
            }
            else if (mediaPlayer != null)
            {
                mediaPlayer.SetSurface(currentSurface);
            }
        }

        /// <summary>
        /// The player is released with the surface, so the next OnSurfaceTextureAvailable reloads
        /// currentItem from the start; returning true lets the TextureView release the
        /// SurfaceTexture.
        /// </summary>
        public bool OnSurfaceTextureDestroyed(SurfaceTexture surface)
        {
            currentSurface = null;
            ReleaseMediaPlayer();
            return true;
        }

        public void OnSurfaceTextureSizeChanged(SurfaceTexture surface, int width, int height) { }

        public void OnSurfaceTextureUpdated(SurfaceTexture surface) { }

        #endregion

        #region Overrides

        protected override void OnDetachedFromWindow()
        {
            base.OnDetachedFromWindow();
            // ReleaseMediaPlayer does nothing when no player exists, so detaching and then
            // disposing is fine.
            ReleaseMediaPlayer();
        }

        protected override void Dispose(bool disposing)
        {
            ReleaseMediaPlayer();
            base.Dispose(disposing);
        }

        #endregion

        #region Protected methods

        /// <summary>
        /// Remembers the scene and the full list for Progress and Replay, then loads the scene's
        /// file as resolved by the file service; a null scene unloads.
        /// </summary>
        protected void LoadPlayerItem(VideoScene videoScene, List<VideoScene> totalList)
        {
            currentVideoScene = videoScene;
            videoScenes = totalList;

            var uri = videoScene != null ? fileService.GetLocalFileName(videoScene.Filename) : null;
            LoadPlayerItem(uri);
        }

        protected void LoadPlayerItem(string path)
        {
            Logger.Current.Debug("LoadPlayerItem: {0}", path);
            loading = true;
            Visibility = ViewStates.Invisible;
            // Each load discards the previous player and builds a new one rather than reusing it.
            ReleaseMediaPlayer();
            // Status reports Unknown here because loading is true.
            if (StatusChanged != null)
            {
                StatusChanged(new VideoStatusChangedEventArgs(Status));
            }

            // An empty path unloads: the subclass hook sees the old item, and the view stays
            // invisible with no player.
            if (string.IsNullOrEmpty(path))
            {
                if (currentItem != null)
                {
                    OnUnloadPlayerItem(currentItem);
                }

                currentItem = null;
                return;
            }

            // Runs after the release above, so it always creates a fresh player carrying the
            // current loop and mute settings.
            EnsureMediaPlayer();
            currentItem = path;

            // Setting the data source and preparing run off the UI thread and the Prepared or
            // Error callback finishes the load; on an exception, Post moves the state reset back
            // onto the view's thread.
            Task.Run(async () =>
            {
                try
                {
                    await mediaPlayer.SetDataSourceAsync(Context, global::Android.Net.Uri.Parse(currentItem));
                    mediaPlayer.PrepareAsync();
                }
                catch (Exception ex)
                {
                    Logger.Current.Error("Error '{1}' for item {0}", ItemDescription, ex.Message);
                    Post(() =>
                    {
                        loading = false;
                        if (StatusChanged != null)
                        {
                            StatusChanged(new VideoStatusChangedEventArgs(Status));
                        }
                    });
                }
            });
        }

        /// <summary>
        /// Empty hooks: OnBeforePlay and OnAfterPlay wrap Play, OnUnloadPlayerItem runs when an
        /// empty path replaces an item, OnPlayingTimeElapsed runs on each progress tick,
        /// OnReadyToPlay after preparation, OnComplete when the player reaches the end.
        /// </summary>
        protected virtual void OnBeforePlay()
        {
        }

        protected virtual void OnAfterPlay()
        {
        }

        protected virtual void OnUnloadPlayerItem(string assetToUnload)
        {
        }

        protected virtual void OnPlayingTimeElapsed()
        {
        }

        protected virtual void OnReadyToPlay()
        {
        }

        protected virtual void OnComplete()
        {
        }

        #endregion

        #region Overriden methods

        protected override void OnLayout(bool changed, int left, int top, int right, int bottom)
        {
            base.OnLayout(changed, left, top, right, bottom);
            // Recomputes the crop whenever layout may have changed the view size.
            SetCropArea();
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Only the vertical scale changes, pivoted at the top centre; a 1080×1920 view showing
        /// 1920×1080 video gives scaleY = (1080/1920)/(1920/1080) ≈ 0.316, restoring the frame's
        /// aspect ratio with the top edge fixed.
        /// </summary>
        private void SetCropArea()
        {
            var scaleX = 1.0f;
            var scaleY = 1.0f;

            var viewWidth = (float)Width;
            var viewHeight = (float)Height;

            // Before preparation the video size is 0, so no transform is applied.
            if (mediaPlayer == null || mediaPlayer.VideoWidth == 0 || mediaPlayer.VideoHeight == 0)
            {
                return;
            }

            scaleY = viewWidth / mediaPlayer.VideoWidth / (viewHeight / mediaPlayer.VideoHeight);

            var pivotPointX = viewWidth / 2;
            var pivotPointY = 0;

            var matrix = new Matrix();
            matrix.SetScale(scaleX, scaleY, pivotPointX, pivotPointY);
            SetTransform(matrix);

            // Replaces the layout parameters with FrameLayout ones fixed at the current pixel
            // size.
            LayoutParameters = new global::Android.Widget.FrameLayout.LayoutParams(Width, Height);
        }

        /// <summary>
        /// Progress ticks stop before the release, and the field is nulled so the null checks
        /// elsewhere see no player.
        /// </summary>
        private void ReleaseMediaPlayer()
        {
            if (mediaPlayer == null)
            {
                return;
            }
            progressHandler.StopListening();
            mediaPlayer.Release();
            mediaPlayer = null;
        }

        /// <summary>
        /// Applies stored loop and mute settings, wires the callbacks, attaches the surface if one
        /// exists, and creates a progress handler whose ticks call OnPlayingTimeElapsed and then
        /// raise ProgressChanged.
        /// </summary>
        private void EnsureMediaPlayer()
        {
            if (mediaPlayer != null)
            {
                return;
            }
            mediaPlayer = new MediaPlayer();
            mediaPlayer.Looping = LoopPlayback;
            mediaPlayer.SetVolume(Muted ? 0 : 1, Muted ? 0 : 1);
            mediaPlayer.Completion += (sender, args) =>
            {
                OnComplete();

                if (StatusChanged != null)
                {
                    StatusChanged(new VideoStatusChangedEventArgs(Status));
                }
            };
            mediaPlayer.Prepared += OnPrepared;
            mediaPlayer.Error += OnError;

            if (currentSurface != null)
            {
                mediaPlayer.SetSurface(currentSurface);
            }

            progressHandler = new VideoPlayerProgressHandler(mediaPlayer, p =>
            {
                OnPlayingTimeElapsed();

                if (ProgressChanged != null)
                {
                    ProgressChanged(new VideoProgressChangedEventArgs(Progress));
                }
            });
        }
        #endregion
    }
}
