using Privelia.Mobile.Forms.ViewModels;

namespace Privelia.Mobile.Droid.Views
{
	/// <summary>
	/// Handles a change of the playing or recording progress.
	/// </summary>
	public delegate void VideoProgressChanged(VideoProgressChangedEventArgs args);

	/// <summary>
	/// Handles a change of the player status.
	/// </summary>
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
