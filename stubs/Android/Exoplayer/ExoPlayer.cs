// Stand-in for ExoPlayer 1.x (Com.Google.Android.Exoplayer): an ExoPlayer plays the clip of its sample source (see Android.Media.PlaceholderMedia) in real time and tells its listeners about state changes on the UI thread.
namespace Com.Google.Android.Exoplayer
{
    using System;
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using global::Android.Content;
    using global::Android.Media;
    using Com.Google.Android.Exoplayer.Upstream;

    /// <summary>
    /// The player states.
    /// </summary>
    public static class ExoPlayer
    {
        public const int StateIdle = 1;
        public const int StatePreparing = 2;
        public const int StateBuffering = 3;
        public const int StateReady = 4;
        public const int StateEnded = 5;
        public const long UnknownTime = -1;
    }

    /// <summary>
    /// Told about the state of an <see cref="IExoPlayer"/>.
    /// </summary>
    public interface IExoPlayerListener
    {
        void OnPlayerStateChanged(bool playWhenReady, int playbackState);

        void OnPlayWhenReadyCommitted();

        void OnPlayerError(ExoPlaybackException error);
    }

    /// <summary>
    /// A media player fed by track renderers.
    /// </summary>
    public interface IExoPlayer
    {
        int PlaybackState { get; }

        bool PlayWhenReady { get; set; }

        long Duration { get; }

        long CurrentPosition { get; }

        void AddListener(IExoPlayerListener listener);

        void Prepare(params TrackRenderer[] renderers);

        void SeekTo(long positionMs);

        void SendMessage(TrackRenderer target, int messageType, object message);

        void BlockingSendMessage(TrackRenderer target, int messageType, object message);

        void Release();
    }

    /// <summary>
    /// An error while preparing or playing.
    /// </summary>
    public class ExoPlaybackException : Exception
    {
        public ExoPlaybackException(Exception cause)
            : base(cause.Message, cause)
        {
        }
    }

    /// <summary>
    /// Creates players.
    /// </summary>
    public static class ExoPlayerFactory
    {
        /// <summary>
        /// The rendererCount argument is ignored in this stub, unlike ExoPlayer, which sizes the
        /// player for that many renderers.
        /// </summary>
        public static IExoPlayer NewInstance(int rendererCount)
        {
            return new Player();
        }

        private sealed class Player : IExoPlayer
        {
            private readonly List<IExoPlayerListener> listeners = new List<IExoPlayerListener>();
            private readonly PlaybackClock clock = new PlaybackClock();
            private bool playWhenReady;
            private bool released;

            public Player()
            {
                this.PlaybackState = ExoPlayer.StateIdle;
                this.clock.Ended += () => this.SetState(ExoPlayer.StateEnded);
            }

            public int PlaybackState { get; private set; }

            public bool PlayWhenReady
            {
                get
                {
                    return this.playWhenReady;
                }

                // Setting this notifies no listener in this stub, unlike ExoPlayer, which calls
                // OnPlayerStateChanged when the value changes and OnPlayWhenReadyCommitted once
                // its playback thread applies it.
                set
                {
                    this.playWhenReady = value;
                    if (this.PlaybackState == ExoPlayer.StateReady)
                    {
                        if (value)
                        {
                            this.clock.Start();
                        }
                        else
                        {
                            this.clock.Pause();
                        }
                    }
                }
            }

            public long Duration
            {
                get { return this.PlaybackState < ExoPlayer.StateBuffering ? ExoPlayer.UnknownTime : this.clock.Duration; }
            }

            public long CurrentPosition
            {
                get { return this.clock.Position; }
            }

            public void AddListener(IExoPlayerListener listener)
            {
                this.listeners.Add(listener);
            }

            public void Prepare(params TrackRenderer[] renderers)
            {
                this.SetState(ExoPlayer.StatePreparing);
                // Only the first renderer's source is loaded in this stub, and the state goes from
                // preparing straight to ready; ExoPlayer prepares every renderer and passes
                // through buffering.
                var source = renderers[0].Source;
                Task.Run(() => source.Load()).ContinueWith(t => Xamarin.Forms.Device.BeginInvokeOnMainThread(() =>
                {
                    if (this.released)
                    {
                        return;
                    }

                    if (t.IsFaulted)
                    {
                        this.SetState(ExoPlayer.StateIdle);
                        this.Notify(l => l.OnPlayerError(new ExoPlaybackException(t.Exception.GetBaseException())));
                        return;
                    }

                    this.clock.Duration = t.Result.DurationMilliseconds;
                    this.SetState(ExoPlayer.StateReady);
                    if (this.playWhenReady)
                    {
                        this.clock.Start();
                    }
                }));
            }

            public void SeekTo(long positionMs)
            {
                this.clock.SeekTo(positionMs);
                if (this.PlaybackState == ExoPlayer.StateEnded)
                {
                    this.SetState(ExoPlayer.StateReady);
                    if (this.playWhenReady)
                    {
                        this.clock.Start();
                    }
                }
            }

            /// <summary>
            /// The message is handled at once on the caller's thread in this stub, unlike
            /// ExoPlayer, which queues it for its playback thread.
            /// </summary>
            public void SendMessage(TrackRenderer target, int messageType, object message)
            {
                target.HandleMessage(messageType, message);
            }

            public void BlockingSendMessage(TrackRenderer target, int messageType, object message)
            {
                target.HandleMessage(messageType, message);
            }

            public void Release()
            {
                this.released = true;
                this.clock.Pause();
                this.PlaybackState = ExoPlayer.StateIdle;
            }

            private void SetState(int state)
            {
                this.PlaybackState = state;
                this.Notify(l => l.OnPlayerStateChanged(this.playWhenReady, state));
            }

            private void Notify(Action<IExoPlayerListener> call)
            {
                if (!this.released)
                {
                    foreach (var listener in this.listeners.ToArray())
                    {
                        call(listener);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Renders one track of a sample source.
    /// </summary>
    public abstract class TrackRenderer
    {
        protected TrackRenderer(SampleSource source)
        {
            this.Source = source;
        }

        internal SampleSource Source { get; private set; }

        internal virtual void HandleMessage(int messageType, object message)
        {
        }
    }

    /// <summary>
    /// Renders the video track onto a surface.
    /// </summary>
    public class MediaCodecVideoTrackRenderer : TrackRenderer
    {
        public const int MsgSetSurface = 1;

        public MediaCodecVideoTrackRenderer(SampleSource source)
            : base(source)
        {
        }

        /// <summary>The surface drawn on, or null.</summary>
        public global::Android.Views.Surface Surface { get; private set; }

        internal override void HandleMessage(int messageType, object message)
        {
            if (messageType == MsgSetSurface)
            {
                this.Surface = message as global::Android.Views.Surface;
            }
        }
    }

    /// <summary>
    /// Plays the audio track.
    /// </summary>
    public class MediaCodecAudioTrackRenderer : TrackRenderer
    {
        public const int MsgSetVolume = 1;

        public MediaCodecAudioTrackRenderer(SampleSource source)
            : base(source)
        {
        }

        /// <summary>The volume (0 to 1).</summary>
        public float Volume { get; private set; } = 1;

        internal override void HandleMessage(int messageType, object message)
        {
            if (messageType == MsgSetVolume)
            {
                this.Volume = (float)message;
            }
        }
    }

    /// <summary>
    /// A source of media samples.
    /// </summary>
    public abstract class SampleSource
    {
        internal abstract Task<PlaceholderMedia> Load();
    }

    /// <summary>
    /// The surface view that video players draw on; keeps the video's aspect ratio.
    /// </summary>
    public class VideoSurfaceView : global::Android.Views.SurfaceView
    {
        public VideoSurfaceView(Context context)
            : base(context)
        {
        }

        public float VideoWidthHeightRatio { get; private set; }

        public void SetVideoWidthHeightRatio(float widthHeightRatio)
        {
            this.VideoWidthHeightRatio = widthHeightRatio;
        }
    }
}

namespace Com.Google.Android.Exoplayer.Upstream
{
    using global::Android.Content;

    /// <summary>
    /// Reads data from a file path or an http(s) URL.
    /// </summary>
    public interface IDataSource
    {
    }

    /// <summary>
    /// A data source for file paths and http(s) URLs.
    /// </summary>
    public class DefaultUriDataSource : IDataSource
    {
        public DefaultUriDataSource(Context context, string userAgent)
        {
            this.UserAgent = userAgent;
        }

        public string UserAgent { get; private set; }
    }
}

namespace Com.Google.Android.Exoplayer.Extractor
{
    using System.Threading.Tasks;
    using global::Android.Media;
    using Com.Google.Android.Exoplayer.Upstream;

    /// <summary>
    /// Extracts the samples of a media file read through a data source.
    /// </summary>
    public class ExtractorSampleSource : SampleSource
    {
        private readonly global::Android.Net.Uri uri;

        /// <summary>
        /// The data source is ignored in this stub, and the clip is opened from the URI string
        /// alone; ExoPlayer reads the media through the data source.
        /// </summary>
        public ExtractorSampleSource(global::Android.Net.Uri uri, IDataSource dataSource)
        {
            this.uri = uri;
        }

        internal override Task<PlaceholderMedia> Load()
        {
            return PlaceholderMedia.Open(this.uri.ToString());
        }
    }
}

namespace Com.Google.Android.Exoplayer.Util
{
    /// <summary>
    /// Play/pause control of an <see cref="IExoPlayer"/>.
    /// </summary>
    public class PlayerControl
    {
        private readonly IExoPlayer player;

        public PlayerControl(IExoPlayer player)
        {
            this.player = player;
        }

        public bool IsPlaying
        {
            get { return this.player.PlayWhenReady; }
        }

        public void Start()
        {
            this.player.PlayWhenReady = true;
        }

        public void Pause()
        {
            this.player.PlayWhenReady = false;
        }
    }
}
