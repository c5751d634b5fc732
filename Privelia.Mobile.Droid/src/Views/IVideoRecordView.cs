using Privelia.Mobile.Model;

namespace Privelia.Mobile.Droid.Views
{
	/// <summary>
	/// A native view that records a video scene.
	/// </summary>
	public interface IVideoRecordView
	{
		/// <summary>
		/// Occurs when the recorded duration changed.
		/// </summary>
		event VideoProgressChanged ProgressChanged;

		/// <summary>
		/// Occurs when recording started.
		/// </summary>
		event VideoRecordingStarted RecordingStarted;

		/// <summary>
		/// Occurs when recording stopped.
		/// </summary>
		event VideoRecordingStopped RecordingStopped;

		/// <summary>
		/// Gets or sets the scene that is recorded.
		/// </summary>
		VideoScene VideoScene { get; set; }

		/// <summary>
		/// Starts recording, or stops it when recording.
		/// </summary>
		void SwitchRecording();

		/// <summary>
		/// Switches between the front and the back camera.
		/// </summary>
		void SwitchCamera();
	}
}
