// Stand-in for Xamarin.Forms Point, Rectangle, Thickness, SizeRequest: plain geometry values.
namespace Xamarin.Forms
{
    /// <summary>
    /// A point.
    /// </summary>
    public struct Point
    {
        public Point(double x, double y)
        {
            this.X = x;
            this.Y = y;
        }

        public double X { get; set; }

        public double Y { get; set; }

        /// <summary>
        /// String concatenation formats the numbers in the current culture, so 1.5 can come out as
        /// 1,5. Xamarin.Forms formats them with the invariant culture.
        /// </summary>
        public override string ToString() => "{X=" + this.X + " Y=" + this.Y + "}";
    }

    /// <summary>
    /// A rectangle by its position and size.
    /// </summary>
    public struct Rectangle
    {
        public Rectangle(double x, double y, double width, double height)
        {
            this.X = x;
            this.Y = y;
            this.Width = width;
            this.Height = height;
        }

        public Rectangle(Point location, Size size)
            : this(location.X, location.Y, size.Width, size.Height)
        {
        }

        public double X { get; set; }

        public double Y { get; set; }

        public double Width { get; set; }

        public double Height { get; set; }

        public double Left => this.X;

        public double Top => this.Y;

        public double Right => this.X + this.Width;

        public double Bottom => this.Y + this.Height;

        public Point Location => new Point(this.X, this.Y);

        public Size Size => new Size(this.Width, this.Height);

        /// <summary>
        /// Points on the right and bottom edges count as inside here. Xamarin.Forms excludes them,
        /// requiring X &lt; Right and Y &lt; Bottom.
        /// </summary>
        public bool Contains(Point point) => point.X >= this.Left && point.X <= this.Right && point.Y >= this.Top && point.Y <= this.Bottom;

        public override string ToString() => "{X=" + this.X + " Y=" + this.Y + " Width=" + this.Width + " Height=" + this.Height + "}";
    }

    /// <summary>
    /// Space around the four sides of an element.
    /// </summary>
    public struct Thickness
    {
        public Thickness(double uniformSize)
            : this(uniformSize, uniformSize, uniformSize, uniformSize)
        {
        }

        public Thickness(double horizontalSize, double verticalSize)
            : this(horizontalSize, verticalSize, horizontalSize, verticalSize)
        {
        }

        public Thickness(double left, double top, double right, double bottom)
        {
            this.Left = left;
            this.Top = top;
            this.Right = right;
            this.Bottom = bottom;
        }

        public double Left { get; set; }

        public double Top { get; set; }

        public double Right { get; set; }

        public double Bottom { get; set; }

        public double HorizontalThickness => this.Left + this.Right;

        public double VerticalThickness => this.Top + this.Bottom;

        public static implicit operator Thickness(double uniformSize) => new Thickness(uniformSize);
    }

    /// <summary>
    /// The size an element asks for and the least it can do with.
    /// </summary>
    public struct SizeRequest
    {
        public SizeRequest(Size request, Size minimum)
        {
            this.Request = request;
            this.Minimum = minimum;
        }

        public SizeRequest(Size request)
            : this(request, request)
        {
        }

        public Size Request { get; set; }

        public Size Minimum { get; set; }
    }
}
