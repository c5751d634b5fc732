// Stand-in for Android.Views SurfaceView, TextureView, ISurfaceHolder and Surface: a surface exists while the view is attached to the window; the holder callbacks and the texture listener are told so.
namespace Android.Views
{
    using System.Collections.Generic;
    using Android.Content;
    using Android.Graphics;

    /// <summary>
    /// Told when a surface is created, changed and destroyed.
    /// </summary>
    public interface ISurfaceHolderCallback
    {
        void SurfaceChanged(ISurfaceHolder holder, Format format, int width, int height);

        void SurfaceCreated(ISurfaceHolder holder);

        void SurfaceDestroyed(ISurfaceHolder holder);
    }

    /// <summary>
    /// Holds the surface of a <see cref="SurfaceView"/>.
    /// </summary>
    public interface ISurfaceHolder
    {
        Surface Surface { get; }

        void AddCallback(ISurfaceHolderCallback callback);

        void RemoveCallback(ISurfaceHolderCallback callback);
    }

    /// <summary>
    /// A buffer that a producer (camera, player) draws into.
    /// </summary>
    public class Surface : Java.Lang.Object
    {
        public Surface(SurfaceTexture surfaceTexture)
        {
            this.IsValid = true;
        }

        internal Surface()
        {
        }

        public bool IsValid { get; internal set; }

        public void Release()
        {
            this.IsValid = false;
        }
    }

    /// <summary>
    /// A view with its own surface for video and camera preview.
    /// </summary>
    public class SurfaceView : View
    {
        private readonly SurfaceHolder holder = new SurfaceHolder();

        public SurfaceView(Context context)
            : base(context)
        {
        }

        public ISurfaceHolder Holder
        {
            get { return this.holder; }
        }

        internal override void DispatchAttachedToWindow()
        {
            base.DispatchAttachedToWindow();
            this.holder.Surface.IsValid = true;
            foreach (var callback in this.holder.Callbacks)
            {
                callback.SurfaceCreated(this.holder);
                callback.SurfaceChanged(this.holder, Format.Rgba8888, this.Width, this.Height);
            }
        }

        internal override void DispatchDetachedFromWindow()
        {
            if (this.holder.Surface.IsValid)
            {
                foreach (var callback in this.holder.Callbacks)
                {
                    callback.SurfaceDestroyed(this.holder);
                }

                this.holder.Surface.IsValid = false;
            }

            base.DispatchDetachedFromWindow();
        }

        private sealed class SurfaceHolder : Java.Lang.Object, ISurfaceHolder
        {
            private readonly List<ISurfaceHolderCallback> callbacks = new List<ISurfaceHolderCallback>();
            private readonly Surface surface = new Surface();

            public Surface Surface
            {
                get { return this.surface; }
            }

            public ISurfaceHolderCallback[] Callbacks
            {
                get { return this.callbacks.ToArray(); }
            }

            public void AddCallback(ISurfaceHolderCallback callback)
            {
                this.callbacks.Add(callback);
            }

            public void RemoveCallback(ISurfaceHolderCallback callback)
            {
                this.callbacks.Remove(callback);
            }
        }
    }

    /// <summary>
    /// A view that shows a texture stream (video) as part of the view hierarchy.
    /// </summary>
    public class TextureView : View
    {
        private SurfaceTexture surfaceTexture;

        public TextureView(Context context)
            : base(context)
        {
        }

        /// <summary>
        /// Told when the view's texture becomes available and is destroyed.
        /// </summary>
        public interface ISurfaceTextureListener
        {
            void OnSurfaceTextureAvailable(SurfaceTexture surface, int width, int height);

            bool OnSurfaceTextureDestroyed(SurfaceTexture surface);

            void OnSurfaceTextureSizeChanged(SurfaceTexture surface, int width, int height);

            void OnSurfaceTextureUpdated(SurfaceTexture surface);
        }

        public ISurfaceTextureListener SurfaceTextureListener { get; set; }

        public Matrix Transform { get; private set; }

        public void SetTransform(Matrix transform)
        {
            this.Transform = transform;
        }

        internal override void DispatchAttachedToWindow()
        {
            base.DispatchAttachedToWindow();
            this.surfaceTexture = new SurfaceTexture();
            if (this.SurfaceTextureListener != null)
            {
                this.SurfaceTextureListener.OnSurfaceTextureAvailable(this.surfaceTexture, this.Width, this.Height);
            }
        }

        internal override void DispatchDetachedFromWindow()
        {
            if (this.surfaceTexture != null && this.SurfaceTextureListener != null)
            {
                this.SurfaceTextureListener.OnSurfaceTextureDestroyed(this.surfaceTexture);
            }

            this.surfaceTexture = null;
            base.DispatchDetachedFromWindow();
        }
    }
}
