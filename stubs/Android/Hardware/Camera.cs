// Stand-in for Android.Hardware.Camera: the device has a back camera (0) and a front camera (1); each can be opened once at a time.
namespace Android.Hardware
{
    using System.Collections.Generic;
    using Android.Views;

    /// <summary>
    /// Which way a camera faces.
    /// </summary>
    public enum CameraFacing
    {
        Back = 0,
        Front = 1
    }

    /// <summary>
    /// A camera of the device.
    /// </summary>
    public class Camera : Java.Lang.Object
    {
        private static readonly bool[] InUse = new bool[2];
        private readonly int id;
        private Parameters parameters = new Parameters();

        private Camera(int id)
        {
            this.id = id;
        }

        public static int NumberOfCameras
        {
            // Always two cameras here, whatever the device; Android reports the device's own
            // count.
            get { return 2; }
        }

        public bool Previewing { get; private set; }

        public int DisplayOrientation { get; private set; }

        public static void GetCameraInfo(int cameraId, CameraInfo cameraInfo)
        {
            cameraInfo.Facing = cameraId == 0 ? CameraFacing.Back : CameraFacing.Front;
        }

        public static Camera Open()
        {
            return Open(0);
        }

        public static Camera Open(int cameraId)
        {
            lock (InUse)
            {
                if (InUse[cameraId])
                {
                    throw new Java.Lang.RuntimeException("Fail to connect to camera service");
                }

                InUse[cameraId] = true;
            }

            return new Camera(cameraId);
        }

        public Parameters GetParameters()
        {
            // The same object is returned each time, so edits take effect without SetParameters;
            // Android returns a fresh copy that changes nothing until it is passed to
            // SetParameters.
            return this.parameters;
        }

        public void SetParameters(Parameters parameters)
        {
            this.parameters = parameters;
        }

        public void SetDisplayOrientation(int degrees)
        {
            this.DisplayOrientation = degrees;
        }

        public bool EnableShutterSound(bool enabled)
        {
            return true;
        }

        public void SetPreviewDisplay(ISurfaceHolder holder)
        {
        }

        public void StartPreview()
        {
            this.Previewing = true;
        }

        public void StopPreview()
        {
            this.Previewing = false;
        }

        public void Unlock()
        {
        }

        public void Lock()
        {
        }

        public void Release()
        {
            lock (InUse)
            {
                InUse[this.id] = false;
            }
        }

        /// <summary>
        /// Facts about a camera.
        /// </summary>
        public class CameraInfo : Java.Lang.Object
        {
            public CameraFacing Facing { get; set; }
        }

        /// <summary>
        /// A picture or preview size.
        /// </summary>
        public class Size : Java.Lang.Object
        {
            public Size(int width, int height)
            {
                this.Width = width;
                this.Height = height;
            }

            public int Width { get; private set; }

            public int Height { get; private set; }
        }

        /// <summary>
        /// The settings of a camera.
        /// </summary>
        public class Parameters : Java.Lang.Object
        {
            public IList<Size> SupportedPreviewSizes
            {
                get { return new[] { new Size(1280, 720), new Size(640, 480) }; }
            }

            public IList<Size> SupportedPictureSizes
            {
                get { return new[] { new Size(2560, 1920), new Size(1280, 960) }; }
            }

            /// <summary>
            /// PreviewSize and PictureSize stay null here until set, while Android reports the
            /// camera's default sizes.
            /// </summary>
            public Size PreviewSize { get; private set; }

            public Size PictureSize { get; private set; }

            public void SetPreviewSize(int width, int height)
            {
                this.PreviewSize = new Size(width, height);
            }

            public void SetPictureSize(int width, int height)
            {
                this.PictureSize = new Size(width, height);
            }
        }
    }
}
