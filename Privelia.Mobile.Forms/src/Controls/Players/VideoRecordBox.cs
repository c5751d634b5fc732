namespace Privelia.Mobile.Forms.Controls.Players
{
    using Privelia.Mobile.Model;
    using Xamarin.Forms;

    /// <summary>
    /// The camera view that records a scene. The platform renderer records; it hands back the command that starts
    /// and stops the recording, whether it records and the recorded time.
    /// </summary>
    public class VideoRecordBox : View
    {
        /// <summary>
        /// The scene property.
        /// </summary>
        public static readonly BindableProperty VideoSceneProperty =
            BindableProperty.Create<VideoRecordBox, VideoScene>(p => p.VideoScene, null, BindingMode.OneWay);

        /// <summary>
        /// The property that switches between the front and back camera when it changes.
        /// </summary>
        public static readonly BindableProperty IsCameraSwitchedProperty =
            BindableProperty.Create<VideoRecordBox, bool>(p => p.IsCameraSwitched, false, BindingMode.OneWay);

        /// <summary>
        /// The property of the command that starts and stops recording (set by the renderer).
        /// </summary>
        public static readonly BindableProperty SwitchRecordingVideoCommandProperty =
            BindableProperty.Create<VideoRecordBox, Command>(p => p.SwitchRecordingVideoCommand, null, BindingMode.OneWayToSource);

        /// <summary>
        /// The property that tells whether it records (set by the renderer).
        /// </summary>
        public static readonly BindableProperty IsRecordingProperty =
            BindableProperty.Create<VideoRecordBox, bool>(p => p.IsRecording, false, BindingMode.OneWayToSource);

        /// <summary>
        /// The property of the recorded time in seconds (set by the renderer).
        /// </summary>
        public static readonly BindableProperty RecordTimeProperty =
            BindableProperty.Create<VideoRecordBox, double>(p => p.RecordTime, 0d, BindingMode.OneWayToSource);

        /// <summary>
        /// The property of the command run when a recording finished.
        /// </summary>
        public static readonly BindableProperty RecordingFinishedCommandProperty =
            BindableProperty.Create<VideoRecordBox, Command>(p => p.RecordingFinishedCommand, null, BindingMode.OneWay);

        /// <summary>
        /// Gets or sets the recorded scene.
        /// </summary>
        public VideoScene VideoScene
        {
            // OneWay: the view model chooses the scene and the renderer records into it.
            get { return (VideoScene)this.GetValue(VideoSceneProperty); }
            set { this.SetValue(VideoSceneProperty, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the other camera is used.
        /// </summary>
        public bool IsCameraSwitched
        {
            // The renderer acts on changes of this value, so each flip swaps the camera. True or
            // false alone does not name a camera.
            get { return (bool)this.GetValue(IsCameraSwitchedProperty); }
            set { this.SetValue(IsCameraSwitchedProperty, value); }
        }

        /// <summary>
        /// Gets or sets the command that starts and stops recording.
        /// </summary>
        public Command SwitchRecordingVideoCommand
        {
            // OneWayToSource and null until the renderer sets it. The view model must check for
            // null before it executes the command.
            get { return (Command)this.GetValue(SwitchRecordingVideoCommandProperty); }
            set { this.SetValue(SwitchRecordingVideoCommandProperty, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether it records.
        /// </summary>
        public bool IsRecording
        {
            // Written by the renderer and pushed to the view model. Setting it from the view model
            // does not start or stop recording.
            get { return (bool)this.GetValue(IsRecordingProperty); }
            set { this.SetValue(IsRecordingProperty, value); }
        }

        /// <summary>
        /// Gets or sets the recorded time in seconds.
        /// </summary>
        public double RecordTime
        {
            // In seconds, pushed from the renderer. It stays 0 until the renderer reports a time.
            get { return (double)this.GetValue(RecordTimeProperty); }
            set { this.SetValue(RecordTimeProperty, value); }
        }

        /// <summary>
        /// Gets or sets the command run when a recording finished.
        /// </summary>
        public Command RecordingFinishedCommand
        {
            // OneWay: supplied by the view model for the renderer to run when a recording ends.
            get { return (Command)this.GetValue(RecordingFinishedCommandProperty); }
            set { this.SetValue(RecordingFinishedCommandProperty, value); }
        }
    }
}
