namespace Privelia.Mobile.Forms.ViewModels
{
    /// <summary>
    /// Handles a change of a video's progress.
    /// </summary>
    /// <param name="args">The new progress.</param>
    public delegate void VideoProgressChanged(VideoProgressChangedEventArgs args);

    /// <summary>
    /// Handles a change of a video's status.
    /// </summary>
    /// <param name="args">The new status.</param>
    public delegate void VideoStatusChanged(VideoStatusChangedEventArgs args);

    /// <summary>
    /// Handles the start of a recording.
    /// </summary>
    public delegate void VideoRecordingStarted();

    /// <summary>
    /// Handles the end of a recording.
    /// </summary>
    public delegate void VideoRecordingStopped();
}
