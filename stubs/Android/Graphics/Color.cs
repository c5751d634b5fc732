// Stand-in for Android.Graphics.Color: a packed ARGB colour.
namespace Android.Graphics
{
    /// <summary>
    /// An ARGB colour as Android packs it into an int.
    /// </summary>
    public struct Color
    {
        private readonly int argb;

        public Color(int argb)
        {
            this.argb = argb;
        }

        public static Color Transparent
        {
            get { return new Color(0); }
        }

        public byte A
        {
            get { return (byte)((this.argb >> 24) & 0xff); }
        }

        public byte R
        {
            get { return (byte)((this.argb >> 16) & 0xff); }
        }

        public byte G
        {
            get { return (byte)((this.argb >> 8) & 0xff); }
        }

        public byte B
        {
            get { return (byte)(this.argb & 0xff); }
        }

        public static Color Argb(int alpha, int red, int green, int blue)
        {
            return new Color((alpha << 24) | (red << 16) | (green << 8) | blue);
        }

        public static explicit operator int(Color color)
        {
            return color.argb;
        }

        /// <summary>
        /// This stub gives "#AARRGGBB" hex text, unlike Xamarin.Android's Color, which gives "Color
        /// [A=…, R=…, G=…, B=…]".
        /// </summary>
        public override string ToString()
        {
            return "#" + ((uint)this.argb).ToString("X8");
        }
    }
}
