/*
 * Records camera video with microphone audio into a local file named from the VideoScene id,
 * showing the camera preview on this view's surface. Surface creation builds the camera and
 * MediaRecorder through EnsureMediaRecorder, and surface destruction or detaching tears both down
 * through ReleaseRecorder. Record and Stop drive the recorder together with a Stopwatch and a 400
 * ms timer. The timer raises ProgressChanged and stops recording once the limit is passed. Stop
 * writes the file name and duration back to the VideoScene.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Timers;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Hardware;
using Android.Media;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Privelia.Mobile.Model;
using Privelia.Mobile.Services.Contracts;
using Privelia.Mobile.Forms;
using Privelia.Mobile.Forms.ViewModels;
using Privelia.Mobile.GlobalResources;
using Privelia.Mobile.Forms.Resources;
using XLabs.Ioc;
using Camera = Android.Hardware.Camera;

namespace Privelia.Mobile.Droid.Views
{
	/// <summary>
	/// A view used to record video.
	/// </summary>
	public sealed class VideoRecordView : SurfaceView, ISurfaceHolderCallback, IVideoRecordView
	{
		/// <summary>
		/// Limit in seconds, compared with RecordedDuration on each timer tick. Since the check
		/// uses '&gt;' and runs only every 400 ms, recording stops slightly after 30 s.
		/// </summary>
		private const long TotalSeconds = 30;
		/// <summary>
		/// A System.Timers.Timer raises Elapsed on a thread-pool thread, so the progress event and
		/// the automatic Stop run off the UI thread.
		/// </summary>
		private readonly Timer durationTimer;
		private readonly Stopwatch recordStopwatch;
		private readonly ILocalFileService localFileService;
		private MediaRecorder recorder;
		private bool isRecording;
		/// <summary>
		/// Facing requested from GetCamera; SwitchCamera toggles it.
		/// </summary>
		private CameraFacing cameraFacing = CameraFacing.Front;
		private Camera currentCamera;
		/// <summary>
		/// Index of the camera GetCamera actually opened; EnsureMediaRecorder uses it to pick a
		/// CamcorderProfile.
		/// </summary>
		private int cameraIndex;

		/// <summary>
		/// Initializes a new instance of the <see cref="Privelia.Mobile.Droid.Views.VideoRecordView"/> class.
		/// </summary>
		/// <param name="context">Context.</param>
		public VideoRecordView(Context context) : base(context)
		{
			localFileService = Resolver.Resolve<ILocalFileService>();
			recordStopwatch = new Stopwatch();
			durationTimer = new Timer { Interval = 400 };
			durationTimer.Elapsed += (sender, args) =>
			{
				if (recorder != null)
				{
					if (ProgressChanged != null)
					{
						ProgressChanged(new VideoProgressChangedEventArgs(RecordedDuration));
					}
					// RecordedDuration is in seconds, matching the unit of TotalSeconds.
					if (RecordedDuration > TotalSeconds)
					{
						Stop();
					}
				}
			};

			Holder.AddCallback(this);
		}

		/// <summary>
		/// Occurs when progress changed.
		/// </summary>
		public event VideoProgressChanged ProgressChanged;

		/// <summary>
		/// Occurs when recording started.
		/// </summary>
		public event VideoRecordingStarted RecordingStarted;

		/// <summary>
		/// Occurs when recording stopped.
		/// </summary>
		public event VideoRecordingStopped RecordingStopped;

		#region public properties

		/// <summary>
		/// Gets a value indicating whether this instance is recording.
		/// </summary>
		/// <value><c>true</c> if this instance is recording; otherwise, <c>false</c>.</value>
		public bool IsRecording
		{
			// Both are needed because ReleaseRecorder nulls the recorder while Stop clears the
			// flag.
			get { return recorder != null && isRecording; }
		}

		/// <summary>
		/// Gets the duration of the recorded video.
		/// </summary>
		/// <value>The duration of the recorded video.</value>
		public double RecordedDuration
		{
			// Converts milliseconds to seconds; for example, 12345 ms gives 12.345.
			get { return recordStopwatch.ElapsedMilliseconds / 1000.0; }
		}

		/// <summary>
		/// Gets or sets the video scene.
		/// </summary>
		/// <value>The video scene.</value>
		public VideoScene VideoScene { get; set; }

		private string FullTempFileName
		{
			// Record requires a non-null VideoScene, but the recorder prepared on surface creation
			// may run without one. In that case the null id formats as empty and the name becomes
			// "scene.mp4".
			get { return localFileService.GetLocalFileName(string.Format("scene{0}.mp4", VideoScene?.Id)); }
		}

		#endregion

		#region public methods


		/// <summary>
		/// Switchs the camera.
		/// </summary>
		public void SwitchCamera()
		{
			if (IsRecording)
			{
				return;
			}

			// Both the recorder and the camera are released so that the rebuild opens a camera
			// with the new facing. The rebuild is deferred to the main thread.
			cameraFacing = cameraFacing == CameraFacing.Back ? CameraFacing.Front : CameraFacing.Back;
			ReleaseRecorder();
			Xamarin.Forms.Device.BeginInvokeOnMainThread(() =>
			{
				EnsureMediaRecorder();
			});
		}

		/// <summary>
		/// Switchs the recording.
		/// </summary>
		public void SwitchRecording()
		{
			if (IsRecording)
			{
				Stop();
			}
			else
			{
				Record();
			}
		}

		/// <summary>
		/// Stop this instance.
		/// </summary>
		public void Stop()
		{
			if (!IsRecording)
			{
				return;
			}

			// The stopwatch is stopped first, so every RecordedDuration read below returns the
			// same value.
			recordStopwatch.Stop();
			durationTimer.Stop();
			// The flag is cleared before recorder.Stop, so ReleaseRecorder below only releases the
			// recorder and does not stop it a second time.
			isRecording = false;
			try
			{
				recorder.Stop();

				// Runs only if recorder.Stop did not throw. The selection spans the whole clip;
				// for example, a 12.3 s recording gives 0 to 12.3.
				if (VideoScene != null)
				{
					VideoScene.Filename = string.Format("scene{0}.mp4", VideoScene.Id);
					VideoScene.SelectionStart = 0;
					VideoScene.SelectionEnd = RecordedDuration;
					VideoScene.VideoDuration = RecordedDuration;
				}
			}
			catch (Exception e)
			{
				Logger.Current.Error("Exception while stopping recording", e);
			}

			// Runs even after a failed stop, so the camera is freed and the next Record builds a
			// fresh recorder.
			ReleaseRecorder();

			if (RecordingStopped != null)
			{
				RecordingStopped();
			}

			Logger.Current.Debug("Stop recording");
		}

		/// <summary>
		/// Record this instance.
		/// </summary>
		public void Record()
		{
			if (IsRecording || VideoScene == null)
			{
				return;
			}

			// Any earlier recording for the same scene is removed before the new one starts.
			if (File.Exists(FullTempFileName))
			{
				Logger.Current.Debug("Deleting File");
				File.Delete(FullTempFileName);
				Logger.Current.Debug("Deleted File");
			}

			// The recorder prepared on surface creation is rebuilt so that its output path comes
			// from the current VideoScene.
			ReleaseRecorder();
			if (!EnsureMediaRecorder())
			{
				return;
			}

			try
			{
				// The flag is set before Start and cleared in the catch if Start throws.
				isRecording = true;
				recorder.Start();
				durationTimer.Start();
				// The stopwatch is restarted only after the recorder has started, so the measured
				// duration excludes setup time.
				recordStopwatch.Reset();
				recordStopwatch.Start();
				if (RecordingStarted != null)
				{
					RecordingStarted();
				}
				Logger.Current.Debug("Start recording to {0}", FullTempFileName);
			}
			catch (Exception e)
			{
				isRecording = false;
				Logger.Current.Error("Exception while starting recording", e);
			}
		}
		#endregion

		#region ISurfaceHolderCallback implementation

		/// <summary>
		/// Surface changed.
		/// </summary>
		/// <param name="holder">Holder.</param>
		/// <param name="format">Format.</param>
		/// <param name="width">Width.</param>
		/// <param name="height">Height.</param>
		public void SurfaceChanged(ISurfaceHolder holder, Format format, int width, int height)
		{
		}

		/// <summary>
		/// Surface created.
		/// </summary>
		/// <param name="holder">Holder.</param>
		public void SurfaceCreated(ISurfaceHolder holder)
		{
			// The recorder is prepared as soon as the preview surface exists, so the camera
			// preview shows before recording.
			EnsureMediaRecorder();
		}

		/// <summary>
		/// Surface destroyed.
		/// </summary>
		/// <param name="holder">Holder.</param>
		public void SurfaceDestroyed(ISurfaceHolder holder)
		{
			ReleaseRecorder();
		}

		#endregion

		/// <summary>
		/// Override
		/// </summary>
		/// <param name="l">The left position, relative to parent.</param>
		/// <param name="t">The top position, relative to parent.</param>
		/// <param name="r">The right position, relative to parent.</param>
		/// <param name="b">The bottom position, relative to parent.</param>
		public override void Layout(int l, int t, int r, int b) {
			// Height is forced to 4:3 of the width and the top to 0. For example, a width of 720
			// gives a height of 960.
			var width = r - l;
			var height = width * 4.0 / 3;
			base.Layout(l, 0, r, (int)height);
		}

		/// <summary>
		/// Override
		/// </summary>
		protected override void OnDetachedFromWindow()
		{
			base.OnDetachedFromWindow();
			ReleaseRecorder();
		}

		/// <summary>
		/// Returns true at once if a recorder exists. Otherwise it opens and configures the camera
		/// if needed, then builds and prepares a recorder. On any failure it shows an alert and
		/// returns false.
		/// </summary>
		private bool EnsureMediaRecorder()
		{
			if (recorder != null)
			{
				return true;
			}

			try
			{
				//find the proper camera to use
				if (currentCamera == null)
				{
					currentCamera = GetCamera(cameraFacing);
					if (currentCamera == null)
					{
						var alert = new AlertDialog.Builder(Context);

						alert.SetTitle(AppResources.OopsTitle);
						alert.SetMessage(ErrorMessages.Could_not_load_a_camera);
						alert.SetPositiveButton(AppResources.OkButton, (senderAlert, args) => { });

						alert.Show();
						return false;
					}
					var parameters = currentCamera.GetParameters();
					// The widest supported size is chosen; for example, among widths 640, 1280 and
					// 1920, the 1920 size is used.
					var supportedPreviewSizes = parameters.SupportedPreviewSizes.OrderByDescending(x => x.Width);
					var selectedPreviewSize = supportedPreviewSizes.FirstOrDefault();
					if(selectedPreviewSize != null)
					{
						parameters.SetPreviewSize(selectedPreviewSize.Width, selectedPreviewSize.Height);
					}
					var supportedPictureSizes = parameters.SupportedPictureSizes.OrderByDescending(x => x.Width);
					var selectedPictureSize = supportedPictureSizes.FirstOrDefault();
					if(selectedPictureSize != null)
					{
						parameters.SetPictureSize(selectedPictureSize.Width, selectedPictureSize.Height);
					}
					currentCamera.SetParameters(parameters);

					// Rotates the on-screen preview by 90 degrees.
					currentCamera.SetDisplayOrientation(90);
					currentCamera.EnableShutterSound(false);
				}
				else {
					// A camera kept from before is stopped and detached before a new recorder
					// takes it.
					currentCamera.StopPreview();
					currentCamera.SetPreviewDisplay(null);
				}

				recorder = new MediaRecorder();
				//configure the camera in the recorder
				recorder.SetCamera(currentCamera);
				recorder.SetVideoSource(VideoSource.Camera);
				recorder.SetAudioSource(AudioSource.Mic);
				CamcorderProfile profile;
				// Quality falls back from 480p to QVGA to Low for the camera at cameraIndex.
				if (CamcorderProfile.HasProfile(cameraIndex, CamcorderQuality.Q480p))
				{
					profile = CamcorderProfile.Get(cameraIndex, CamcorderQuality.Q480p);
				}
				else if (CamcorderProfile.HasProfile(cameraIndex, CamcorderQuality.Qvga))
				{
					profile = CamcorderProfile.Get(cameraIndex, CamcorderQuality.Qvga);
				}
				else
				{
					profile = CamcorderProfile.Get(cameraIndex, CamcorderQuality.Low);
				}
				recorder.SetProfile(profile);
				currentCamera.SetPreviewDisplay(Holder);
				currentCamera.StartPreview();
				// Unlock lets the media recorder use the camera; ReleaseRecorder locks it again
				// before releasing.
				currentCamera.Unlock();

				recorder.SetOutputFile(FullTempFileName);
				// Tags the output with a rotation of 270 degrees for the front camera and 90 for
				// the back camera.
				recorder.SetOrientationHint(cameraFacing == CameraFacing.Front ? 270 : 90);
				recorder.SetPreviewDisplay(Holder.Surface);
				recorder.SetOnErrorListener(new Listener());
				recorder.SetOnInfoListener(new Listener());
				// Prepare comes after every setter, and the recorder is then ready for Start in
				// Record.
				recorder.Prepare();
			}
			catch (Exception e)
			{
				Logger.Current.Error("Error preparing camera and recorder", e);
				var alert = new AlertDialog.Builder(Context);

				alert.SetTitle(AppResources.OopsTitle);
				alert.SetMessage(ErrorMessages.Could_not_load_a_camera);
				alert.SetPositiveButton(AppResources.OkButton, (senderAlert, args) => { });

				alert.Show();
				return false;
			}

			return true;
		}

		private void ReleaseRecorder()
		{
			if (recorder != null)
			{
				// Stop is called only while recording; after Stop the flag is already false.
				if (isRecording)
				{
					recorder.Stop();
				}
				recorder.Release();
				recorder = null;
			}

			// The camera is locked back from the recorder before release; nulling it makes the
			// next EnsureMediaRecorder open and configure it again.
			if (currentCamera != null)
			{
				currentCamera.StopPreview();
				currentCamera.Lock();
				currentCamera.Release();
				currentCamera = null;
			}
		}

		/// <summary>
		/// Opens the first camera with the requested facing and records its index. Open failures
		/// are logged and the search moves on to the next camera. If none opens, it falls back to
		/// the default camera with index 0. It returns null when every attempt fails.
		/// </summary>
		private Camera GetCamera(CameraFacing facing)
		{
			try
			{
				Camera result = null;
				var cameraInfo = new Camera.CameraInfo();
				int cameraCount = Camera.NumberOfCameras;
				//loop through all the cameras
				for (int i = 0; i < cameraCount; i++)
				{
					//get the camera information
					Camera.GetCameraInfo(i, cameraInfo);
					//Update info if camera correspond to the facing asked
					if (cameraInfo.Facing == facing)
					{
						try
						{
							result = Camera.Open(i);
							cameraIndex = i;
							break;
						}
						catch (Java.Lang.RuntimeException e)
						{
							//Occurs when camera already used
							Logger.Current.Error("Runtime error opening camera facing {0}.", e, facing);
						}
						catch (Exception e)
						{
							Logger.Current.Error("Error opening camera facing {0}.", e, facing);
						}
					}
				}
				if (result == null)
				{
					try
					{
						result = Camera.Open();
						cameraIndex = 0;
					}
					catch (Java.Lang.RuntimeException e)
					{
						//Occurs when camera already used
						Logger.Current.Error("Runtime error opening default camera.", e);
					}
					catch (Exception e)
					{
						Logger.Current.Error("Error opening camera default camera.", e);
					}
				}
				return result;
			}
			catch (Exception e)
			{
				// Failures outside the per-camera attempts, such as while querying camera info,
				// also give null.
				Logger.Current.Error("Error opening camera facing {0}.", e, facing);
				return null;
			}
		}

		/// <summary>
		/// Media recorder listener.
		/// </summary>
		private class Listener : Java.Lang.Object, MediaRecorder.IOnInfoListener, MediaRecorder.IOnErrorListener
		{
			public void OnInfo(MediaRecorder mr, [GeneratedEnum] MediaRecorderInfo what, int extra)
			{
				Logger.Current.Info("Recording event {0}, Extra {1}", what, extra);
			}

			public void OnError(MediaRecorder mr, [GeneratedEnum] MediaRecorderError what, int extra)
			{
				Logger.Current.Info("Recording error {0}, Extra {1}", what, extra);
			}
		}
	}
}
