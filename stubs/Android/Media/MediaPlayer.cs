// Stand-in for Android.Media.MediaPlayer: prepares a recorded clip (see PlaceholderMedia), plays it for its length and completes, raising Prepared, Completion and Error on the UI thread.
namespace Android.Media
{
    using System;
    using System.Threading.Tasks;
    using Android.Content;
    using Android.Views;

    /// <summary>
    /// How a video is scaled into its surface.
    /// </summary>
    public enum VideoScalingMode
    {
        ScaleToFit = 1,
        ScaleToFitWithCropping = 2
    }

    /// <summary>
    /// Player errors.
    /// </summary>
    public enum MediaError
    {
        Unknown = 1,
        ServerDied = 100
    }

    /// <summary>
    /// Plays one media clip.
    /// </summary>
    public class MediaPlayer : Java.Lang.Object
    {
        private readonly PlaybackClock clock = new PlaybackClock();
        private string source;
        private PlaceholderMedia media;
        private bool released;

        public MediaPlayer()
        {
            this.clock.Ended += () =>
            {
                if (!this.released)
                {
                    this.Completion?.Invoke(this, EventArgs.Empty);
                }
            };
        }

        public event EventHandler Prepared;

        public event EventHandler Completion;

        public event EventHandler<ErrorEventArgs> Error;

        public int Duration
        {
            get { return this.media == null ? 0 : this.media.DurationMilliseconds; }
        }

        public int CurrentPosition
        {
            get { return this.media == null ? 0 : (int)this.clock.Position; }
        }

        public bool IsPlaying
        {
            get { return this.clock.IsPlaying; }
        }

        public bool Looping
        {
            get { return this.clock.Looping; }
            set { this.clock.Looping = value; }
        }

        public int VideoWidth
        {
            get { return this.media == null ? 0 : this.media.Width; }
        }

        public int VideoHeight
        {
            get { return this.media == null ? 0 : this.media.Height; }
        }

        /// <summary>The volume of the left and right channel.</summary>
        public float[] Volume { get; private set; } = { 1, 1 };

        public Surface Surface { get; private set; }

        public Task SetDataSourceAsync(Context context, Android.Net.Uri uri)
        {
            this.source = uri.ToString();
            return Task.CompletedTask;
        }

        public void PrepareAsync()
        {
            var location = this.source;
            Task.Run(() => PlaceholderMedia.Open(location)).ContinueWith(t => Xamarin.Forms.Device.BeginInvokeOnMainThread(() =>
            {
                if (this.released)
                {
                    return;
                }

                if (t.IsFaulted)
                {
                    this.Error?.Invoke(this, new ErrorEventArgs(true, this, MediaError.Unknown, 0));
                    return;
                }

                this.media = t.Result;
                this.clock.Duration = this.media.DurationMilliseconds;
                this.Prepared?.Invoke(this, EventArgs.Empty);
            }));
        }

        public void Start()
        {
            this.EnsurePrepared();
            this.clock.Start();
        }

        public void Pause()
        {
            this.EnsurePrepared();
            this.clock.Pause();
        }

        /// <summary>
        /// Unlike Android, where a stopped player must be prepared again before Start, this stub
        /// only pauses and rewinds to 0. Start still works right after Stop, and Stop never throws,
        /// even before PrepareAsync or after Release.
        /// </summary>
        public void Stop()
        {
            this.clock.Pause();
            this.clock.SeekTo(0);
        }

        public void SeekTo(int msec)
        {
            this.EnsurePrepared();
            this.clock.SeekTo(msec);
        }

        public void SetVolume(float leftVolume, float rightVolume)
        {
            this.Volume = new[] { leftVolume, rightVolume };
        }

        public void SetSurface(Surface surface)
        {
            this.Surface = surface;
        }

        /// <summary>
        /// The mode is ignored here, while Android applies it to how the video fills its surface.
        /// </summary>
        public void SetVideoScalingMode(VideoScalingMode mode)
        {
        }

        /// <summary>
        /// This only pauses and marks the player released; nothing is freed. Unlike Android, Stop,
        /// SetVolume and SetSurface still run without error afterwards.
        /// </summary>
        public void Release()
        {
            this.released = true;
            this.clock.Pause();
        }

        private void EnsurePrepared()
        {
            if (this.media == null || this.released)
            {
                throw new Java.Lang.RuntimeException("MediaPlayer is not prepared");
            }
        }

        /// <summary>
        /// The arguments of the Error event.
        /// </summary>
        public class ErrorEventArgs : EventArgs
        {
            public ErrorEventArgs(bool handled, MediaPlayer mp, MediaError what, int extra)
            {
                this.Handled = handled;
                this.Mp = mp;
                this.What = what;
                this.Extra = extra;
            }

            public bool Handled { get; set; }

            public MediaPlayer Mp { get; private set; }

            public MediaError What { get; private set; }

            public int Extra { get; private set; }
        }
    }
}
