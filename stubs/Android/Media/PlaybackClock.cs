// Stand-in for a player's playback position: it runs in real time while playing and reports the end of the clip on the UI thread.
namespace Android.Media
{
    using System;
    using System.Diagnostics;
    using System.Threading.Tasks;

    /// <summary>
    /// The position of a playing clip.
    /// </summary>
    internal sealed class PlaybackClock
    {
        private readonly Stopwatch running = new Stopwatch();
        private readonly object gate = new object();
        private long offset;
        private int generation;

        /// <summary>Raised on the UI thread when a clip that does not loop reaches its end.</summary>
        public event Action Ended;

        public long Duration { get; set; }

        public bool Looping { get; set; }

        public bool IsPlaying
        {
            get { return this.running.IsRunning; }
        }

        public long Position
        {
            get
            {
                lock (this.gate)
                {
                    var position = this.offset + this.running.ElapsedMilliseconds;
                    return this.Looping && this.Duration > 0 ? position % this.Duration : Math.Min(position, this.Duration);
                }
            }
        }

        public void Start()
        {
            lock (this.gate)
            {
                if (this.running.IsRunning)
                {
                    return;
                }

                if (this.offset >= this.Duration)
                {
                    this.offset = 0;
                }

                this.running.Restart();
                this.ScheduleEnd();
            }
        }

        public void Pause()
        {
            lock (this.gate)
            {
                this.offset = this.Position;
                this.running.Reset();
                this.generation++;
            }
        }

        public void SeekTo(long position)
        {
            lock (this.gate)
            {
                this.offset = Math.Max(0, Math.Min(position, this.Duration));
                if (this.running.IsRunning)
                {
                    this.running.Restart();
                    this.ScheduleEnd();
                }
            }
        }

        private void ScheduleEnd()
        {
            var mine = ++this.generation;
            if (this.Looping)
            {
                return;
            }

            Task.Delay((int)Math.Max(0, this.Duration - this.offset)).ContinueWith(t => Xamarin.Forms.Device.BeginInvokeOnMainThread(() =>
            {
                lock (this.gate)
                {
                    if (mine != this.generation || !this.running.IsRunning)
                    {
                        return;
                    }

                    this.offset = this.Duration;
                    this.running.Reset();
                }

                this.Ended?.Invoke();
            }));
        }
    }
}
