// Stand-in for Android.Graphics.Drawables: drawables keep their colours, alpha, corner radius and resource name.
namespace Android.Graphics.Drawables
{
    /// <summary>
    /// Something that can be drawn: a view background or an icon.
    /// </summary>
    public class Drawable : Java.Lang.Object
    {
        public Drawable()
        {
        }

        internal Drawable(string name)
        {
            this.Name = name;
        }

        /// <summary>The resource name the drawable was loaded from, if any.</summary>
        public string Name { get; private set; }

        public int Alpha { get; private set; } = 255;

        public virtual void SetAlpha(int alpha)
        {
            this.Alpha = alpha;
        }
    }

    /// <summary>
    /// A drawable filled with one colour.
    /// </summary>
    public class ColorDrawable : Drawable
    {
        public ColorDrawable(Color color)
        {
            this.Color = color;
        }

        /// <summary>
        /// Setting alpha leaves this colour unchanged here; on Android, ColorDrawable.setAlpha
        /// changes the colour's alpha.
        /// </summary>
        public Color Color { get; set; }
    }

    /// <summary>
    /// A rectangle filled with a gradient of colours, with rounded corners.
    /// </summary>
    public class GradientDrawable : Drawable
    {
        public GradientDrawable(Orientation orientation, int[] colors)
        {
            this.GradientOrientation = orientation;
            this.Colors = colors;
        }

        /// <summary>
        /// The direction of the gradient.
        /// </summary>
        public enum Orientation
        {
            TopBottom,
            BottomTop,
            LeftRight,
            RightLeft
        }

        public Orientation GradientOrientation { get; private set; }

        public int[] Colors { get; private set; }

        public float CornerRadius { get; private set; }

        public void SetCornerRadius(float radius)
        {
            this.CornerRadius = radius;
        }

        public void SetColors(int[] colors)
        {
            this.Colors = colors;
        }
    }
}
