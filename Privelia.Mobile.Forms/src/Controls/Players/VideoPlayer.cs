namespace Privelia.Mobile.Forms.Controls.Players
{
    using Privelia.Mobile.Forms.ViewModels;
    using Xamarin.Forms;

    /// <summary>
    /// Base of the video players. The platform renderer plays the video and hands back its play/pause and replay
    /// commands, its progress and its status, so these properties bind to the source by default.
    /// </summary>
    public abstract class VideoPlayer : View, IVideoPlayer
    {
        /// <summary>
        /// The play/pause command property.
        /// </summary>
        public static readonly BindableProperty PlayPauseCommandProperty =
            BindableProperty.Create<VideoPlayer, Command>(p => p.PlayPauseCommand, null, BindingMode.OneWayToSource);

        /// <summary>
        /// The replay command property.
        /// </summary>
        public static readonly BindableProperty ReplayCommandProperty =
            BindableProperty.Create<VideoPlayer, Command>(p => p.ReplayCommand, null, BindingMode.OneWayToSource);

        /// <summary>
        /// The progress property (0 to 1).
        /// </summary>
        public static readonly BindableProperty ProgressProperty =
            BindableProperty.Create<VideoPlayer, double>(p => p.Progress, 0d, BindingMode.OneWayToSource);

        /// <summary>
        /// The status property.
        /// </summary>
        public static readonly BindableProperty StatusProperty =
            BindableProperty.Create<VideoPlayer, VideoStatus>(p => p.Status, VideoStatus.Loading, BindingMode.OneWayToSource);

        /// <summary>
        /// Gets or sets the command that plays or pauses the video.
        /// </summary>
        public Command PlayPauseCommand
        {
            // OneWayToSource: the renderer sets the value and the binding pushes it to the view
            // model. A value set from the view-model side never reaches the player. It stays null
            // until the renderer sets it.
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
            // Reported by the renderer, from 0 to 1. The pause/replay converter treats 1 or more
            // as played to the end.
            get { return (double)this.GetValue(ProgressProperty); }
            set { this.SetValue(ProgressProperty, value); }
        }

        /// <summary>
        /// Gets or sets the status.
        /// </summary>
        public VideoStatus Status
        {
            // Stays Loading until the renderer reports another status.
            get { return (VideoStatus)this.GetValue(StatusProperty); }
            set { this.SetValue(StatusProperty, value); }
        }
    }
}
