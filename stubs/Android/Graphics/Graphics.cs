// Stand-in for Android.Graphics (Typeface, Canvas, Matrix, SurfaceTexture, Format): values kept, nothing drawn.
namespace Android.Graphics
{
    using Android.Content.Res;

    /// <summary>
    /// A font face, named by the asset it was made from.
    /// </summary>
    public class Typeface : Java.Lang.Object
    {
        private Typeface(string name)
        {
            this.Name = name;
        }

        /// <summary>The asset (or family) the face was made from.</summary>
        public string Name { get; private set; }

        public static Typeface CreateFromAsset(AssetManager mgr, string path)
        {
            return new Typeface(path);
        }
    }

    /// <summary>
    /// The surface a view draws on.
    /// </summary>
    public class Canvas : Java.Lang.Object
    {
    }

    /// <summary>
    /// A 3x3 transform; only scaling is kept.
    /// </summary>
    public class Matrix : Java.Lang.Object
    {
        public float ScaleX { get; private set; } = 1;

        public float ScaleY { get; private set; } = 1;

        public void SetScale(float sx, float sy, float px, float py)
        {
            this.ScaleX = sx;
            this.ScaleY = sy;
        }
    }

    /// <summary>
    /// The texture a <see cref="Android.Views.TextureView"/> hands to its listener.
    /// </summary>
    public class SurfaceTexture : Java.Lang.Object
    {
    }

    /// <summary>
    /// Pixel formats of a surface.
    /// </summary>
    public enum Format
    {
        Unknown = 0,
        Rgba8888 = 1,
        Opaque = -1
    }
}
