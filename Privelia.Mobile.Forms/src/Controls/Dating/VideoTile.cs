namespace Privelia.Mobile.Forms.Controls.Dating
{
    using System;
    using Privelia.Mobile.Forms.Controls.Players;
    using Privelia.Mobile.Forms.ViewModels;
    using Privelia.Mobile.Model;
    using Xamarin.Forms;

    /// <summary>
    /// A tile of the dating mosaic: plays a profile's mosaic video and can be swiped away.
    /// </summary>
    public class VideoTile : GestureBox, IVideoPlayer
    {
        /// <summary>
        /// The profile property.
        /// </summary>
        public static readonly BindableProperty CurrentVideoProperty =
            BindableProperty.Create<VideoTile, Profile>(p => p.CurrentVideo, null, BindingMode.OneWay);

        /// <summary>
        /// The property that tells whether the mosaic is shown.
        /// </summary>
        public static readonly BindableProperty MosaicVisibleProperty =
            BindableProperty.Create<VideoTile, bool>(p => p.MosaicVisible, true, BindingMode.OneWay);

        /// <summary>
        /// The play/pause command property (set by the renderer).
        /// </summary>
        public static readonly BindableProperty PlayPauseCommandProperty =
            BindableProperty.Create<VideoTile, Command>(p => p.PlayPauseCommand, null, BindingMode.OneWayToSource);

        /// <summary>
        /// The replay command property (set by the renderer).
        /// </summary>
        public static readonly BindableProperty ReplayCommandProperty =
            BindableProperty.Create<VideoTile, Command>(p => p.ReplayCommand, null, BindingMode.OneWayToSource);

        /// <summary>
        /// The progress property (set by the renderer).
        /// </summary>
        public static readonly BindableProperty ProgressProperty =
            BindableProperty.Create<VideoTile, double>(p => p.Progress, 0d, BindingMode.OneWayToSource);

        /// <summary>
        /// The status property (set by the renderer).
        /// </summary>
        public static readonly BindableProperty StatusProperty =
            BindableProperty.Create<VideoTile, VideoStatus>(p => p.Status, VideoStatus.Loading, BindingMode.OneWayToSource);

        /// <summary>
        /// Gets or sets the profile whose video is played.
        /// </summary>
        public Profile CurrentVideo
        {
            get { return (Profile)this.GetValue(CurrentVideoProperty); }
            set { this.SetValue(CurrentVideoProperty, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the mosaic is shown (the tile plays only then).
        /// </summary>
        public bool MosaicVisible
        {
            get { return (bool)this.GetValue(MosaicVisibleProperty); }
            set { this.SetValue(MosaicVisibleProperty, value); }
        }

        /// <summary>
        /// Gets or sets the command that plays or pauses the video.
        /// </summary>
        public Command PlayPauseCommand
        {
            get { return (Command)this.GetValue(PlayPauseCommandProperty); }
            set { this.SetValue(PlayPauseCommandProperty, value); }
        }

        /// <summary>
        /// Gets or sets the command that plays the video from its start.
        /// </summary>
        public Command ReplayCommand
        {
            get { return (Command)this.GetValue(ReplayCommandProperty); }
            set { this.SetValue(ReplayCommandProperty, value); }
        }

        /// <summary>
        /// Gets or sets the progress (0 to 1).
        /// </summary>
        public double Progress
        {
            get { return (double)this.GetValue(ProgressProperty); }
            set { this.SetValue(ProgressProperty, value); }
        }

        /// <summary>
        /// Gets or sets the status.
        /// </summary>
        public VideoStatus Status
        {
            get { return (VideoStatus)this.GetValue(StatusProperty); }
            set { this.SetValue(StatusProperty, value); }
        }

        /// <summary>
        /// Gets or sets the handler of a tile whose player could not start (too many videos started at once).
        /// </summary>
        public Action<VideoTile> TooManyVideosStartedEvent { get; set; }

        /// <summary>
        /// Gets a value indicating whether the tile's player could not start.
        /// </summary>
        public bool IsVideoCrashed { get; private set; }

        /// <summary>
        /// Called by the renderer when the player could not start.
        /// </summary>
        public void TooManyVideosStarted()
        {
            // Set before the handler runs. AddTilesToLayout reads it to leave this tile out, and
            // nothing shown here clears it.
            this.IsVideoCrashed = true;
            // DatingControl sets this handler only on Android. On other platforms only the flag
            // changes.
            this.TooManyVideosStartedEvent?.Invoke(this);
        }

        /// <summary>
        /// Tells the mosaic when the tile's video is ready to play.
        /// </summary>
        /// <param name="propertyName">The name of the changed property.</param>
        protected override void OnPropertyChanged(string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);
            // Each change of Status to Paused while a profile is set tells DatingControl that this
            // tile could play. DatingControl then decides whether the paused mosaic tiles may
            // start. A change of CurrentVideo alone sends nothing.
            if (propertyName == StatusProperty.PropertyName && this.Status == VideoStatus.Paused && this.CurrentVideo != null)
            {
                MessagingCenter.Send(App.CurrentApp, DatingControl.VideoTileReadyToPlay, this.CurrentVideo);
            }
        }
    }
}
