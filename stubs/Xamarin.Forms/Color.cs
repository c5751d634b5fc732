// Stand-in for Xamarin.Forms.Color: a colour of red, green, blue and alpha parts between 0 and 1.
namespace Xamarin.Forms
{
    using System;
    using System.Globalization;

    /// <summary>
    /// A colour of red, green, blue and alpha parts between 0 and 1.
    /// </summary>
    public struct Color : IEquatable<Color>
    {
        private readonly bool isSet;

        public Color(double r, double g, double b, double a)
        {
            this.R = Clamp(r);
            this.G = Clamp(g);
            this.B = Clamp(b);
            this.A = Clamp(a);
            this.isSet = true;
        }

        public Color(double r, double g, double b)
            : this(r, g, b, 1)
        {
        }

        /// <summary>
        /// Default here has all four parts at 0, unlike Xamarin.Forms, where they are -1. Only
        /// IsDefault and equality set it apart from Transparent.
        /// </summary>
        public static Color Default => default(Color);

        public static Color Transparent => new Color(0, 0, 0, 0);

        public static Color Black => new Color(0, 0, 0);

        public static Color Red => new Color(1, 0, 0);

        public double R { get; }

        public double G { get; }

        public double B { get; }

        public double A { get; }

        /// <summary>
        /// Gets whether this is the default colour (the platform's own).
        /// </summary>
        public bool IsDefault => !this.isSet;

        public static Color FromRgba(double r, double g, double b, double a) => new Color(r, g, b, a);

        public static Color FromRgba(int r, int g, int b, int a) => new Color(r / 255.0, g / 255.0, b / 255.0, a / 255.0);

        /// <summary>
        /// Reads #RGB, #ARGB, #RRGGBB or #AARRGGBB.
        /// </summary>
        public static Color FromHex(string hex)
        {
            var digits = hex.TrimStart('#');
            if (digits.Length == 3 || digits.Length == 4)
            {
                digits = string.Concat(Array.ConvertAll(digits.ToCharArray(), c => new string(c, 2)));
            }

            var value = uint.Parse(digits, NumberStyles.HexNumber, CultureInfo.InvariantCulture);
            var alpha = digits.Length == 8 ? (int)(value >> 24) : 255;
            return FromRgba((int)((value >> 16) & 0xFF), (int)((value >> 8) & 0xFF), (int)(value & 0xFF), alpha);
        }

        public Color MultiplyAlpha(double alpha) => new Color(this.R, this.G, this.B, this.A * alpha);

        public static bool operator ==(Color left, Color right) => left.Equals(right);

        public static bool operator !=(Color left, Color right) => !left.Equals(right);

        public bool Equals(Color other) => this.isSet == other.isSet && this.R == other.R && this.G == other.G && this.B == other.B && this.A == other.A;

        public override bool Equals(object obj) => obj is Color other && this.Equals(other);

        public override int GetHashCode() => HashCode.Combine(this.isSet, this.R, this.G, this.B, this.A);

        public override string ToString()
        {
            // Gives #AARRGGBB or "Default" here, unlike Xamarin.Forms, which lists the A, R, G, B,
            // hue, saturation and luminosity values.
            return this.IsDefault ? "Default" : string.Format(CultureInfo.InvariantCulture, "#{0:X2}{1:X2}{2:X2}{3:X2}", (int)(this.A * 255), (int)(this.R * 255), (int)(this.G * 255), (int)(this.B * 255));
        }

        private static double Clamp(double value) => Math.Min(1, Math.Max(0, value));
    }
}
