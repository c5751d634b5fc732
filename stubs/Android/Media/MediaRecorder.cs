// Stand-in for Android.Media.MediaRecorder and CamcorderProfile: records from the stand-in camera; on Stop it writes a blank placeholder clip (frame size and length, see PlaceholderMedia) at its output path.
namespace Android.Media
{
    using System.Diagnostics;
    using Android.Hardware;
    using Android.Views;

    /// <summary>Video sources of a recorder.</summary>
    public enum VideoSource
    {
        Default = 0,
        Camera = 1
    }

    /// <summary>Audio sources of a recorder.</summary>
    public enum AudioSource
    {
        Default = 0,
        Mic = 1
    }

    /// <summary>Recording qualities.</summary>
    public enum CamcorderQuality
    {
        Low = 0,
        High = 1,
        Qcif = 2,
        Cif = 3,
        Q480p = 4,
        Q720p = 5,
        Q1080p = 6,
        Qvga = 7
    }

    /// <summary>Informational events of a recorder.</summary>
    public enum MediaRecorderInfo
    {
        Unknown = 1,
        MaxDurationReached = 800
    }

    /// <summary>Errors of a recorder.</summary>
    public enum MediaRecorderError
    {
        Unknown = 1,
        ServerDied = 100
    }

    /// <summary>
    /// The recording settings of a camera at a quality.
    /// </summary>
    public class CamcorderProfile : Java.Lang.Object
    {
        public int VideoFrameWidth { get; private set; }

        public int VideoFrameHeight { get; private set; }

        public static bool HasProfile(int cameraId, CamcorderQuality quality)
        {
            return cameraId >= 0 && cameraId < Camera.NumberOfCameras
                && (quality == CamcorderQuality.Low || quality == CamcorderQuality.High || quality == CamcorderQuality.Q480p || quality == CamcorderQuality.Qvga);
        }

        public static CamcorderProfile Get(int cameraId, CamcorderQuality quality)
        {
            if (!HasProfile(cameraId, quality))
            {
                return null;
            }

            switch (quality)
            {
                case CamcorderQuality.Qvga:
                    return new CamcorderProfile { VideoFrameWidth = 320, VideoFrameHeight = 240 };
                case CamcorderQuality.Low:
                    return new CamcorderProfile { VideoFrameWidth = 176, VideoFrameHeight = 144 };
                default:
                    return new CamcorderProfile { VideoFrameWidth = 720, VideoFrameHeight = 480 };
            }
        }
    }

    /// <summary>
    /// Records video from a camera into a file.
    /// </summary>
    public class MediaRecorder : Java.Lang.Object
    {
        private readonly Stopwatch recording = new Stopwatch();
        private Camera camera;
        private CamcorderProfile profile;
        private string outputFile;
        private bool prepared;

        /// <summary>
        /// Told about recorder events.
        /// </summary>
        public interface IOnInfoListener
        {
            void OnInfo(MediaRecorder mr, MediaRecorderInfo what, int extra);
        }

        /// <summary>
        /// Told about recorder errors.
        /// </summary>
        public interface IOnErrorListener
        {
            void OnError(MediaRecorder mr, MediaRecorderError what, int extra);
        }

        public int OrientationHint { get; private set; }

        public void SetCamera(Camera c)
        {
            this.camera = c;
        }

        public void SetVideoSource(VideoSource videoSource)
        {
        }

        public void SetAudioSource(AudioSource audioSource)
        {
        }

        public void SetProfile(CamcorderProfile profile)
        {
            this.profile = profile;
        }

        public void SetOutputFile(string path)
        {
            this.outputFile = path;
        }

        public void SetOrientationHint(int degrees)
        {
            this.OrientationHint = degrees;
        }

        public void SetPreviewDisplay(Surface sv)
        {
        }

        public void SetOnErrorListener(IOnErrorListener l)
        {
        }

        public void SetOnInfoListener(IOnInfoListener listener)
        {
        }

        public void Prepare()
        {
            if (this.camera == null || this.profile == null || this.outputFile == null)
            {
                throw new Java.Lang.RuntimeException("prepare failed: camera, profile or output file not set");
            }

            this.prepared = true;
        }

        public void Start()
        {
            if (!this.prepared)
            {
                throw new Java.Lang.RuntimeException("start called in an invalid state");
            }

            this.recording.Restart();
        }

        public void Stop()
        {
            if (!this.recording.IsRunning)
            {
                throw new Java.Lang.RuntimeException("stop called in an invalid state");
            }

            this.recording.Stop();
            PlaceholderMedia.Write(this.outputFile, this.profile.VideoFrameWidth, this.profile.VideoFrameHeight, this.recording.ElapsedMilliseconds);
        }

        public void Release()
        {
            this.prepared = false;
            this.camera = null;
        }
    }

    /// <summary>Audio streams.</summary>
    public enum Stream
    {
        System = 1,
        Notification = 5
    }

    /// <summary>Tones a <see cref="ToneGenerator"/> plays.</summary>
    public enum Tone
    {
        PropBeep = 27,
        PropAck = 25,
        PropNack = 26,
        PropBeep2 = 28,
        SupError = 17
    }

    /// <summary>
    /// Plays system tones (there is no speaker here: the tone asked for is only kept).
    /// </summary>
    public class ToneGenerator : Java.Lang.Object
    {
        public ToneGenerator(Stream streamType, int volume)
        {
        }

        /// <summary>The last tone played.</summary>
        public Tone LastTone { get; private set; }

        public bool StartTone(Tone toneType, int durationMs)
        {
            this.LastTone = toneType;
            return true;
        }
    }
}
