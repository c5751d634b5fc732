// Stand-in for Xamarin.Forms.LayoutOptions and GridLength: how an element is placed in its parent's space.
namespace Xamarin.Forms
{
    /// <summary>
    /// Where an element goes in the space its parent gives it, and whether it takes more.
    /// </summary>
    public struct LayoutOptions
    {
        public static readonly LayoutOptions Start = new LayoutOptions(LayoutAlignment.Start, false);
        public static readonly LayoutOptions Center = new LayoutOptions(LayoutAlignment.Center, false);
        public static readonly LayoutOptions End = new LayoutOptions(LayoutAlignment.End, false);
        public static readonly LayoutOptions Fill = new LayoutOptions(LayoutAlignment.Fill, false);
        public static readonly LayoutOptions StartAndExpand = new LayoutOptions(LayoutAlignment.Start, true);
        public static readonly LayoutOptions CenterAndExpand = new LayoutOptions(LayoutAlignment.Center, true);
        public static readonly LayoutOptions EndAndExpand = new LayoutOptions(LayoutAlignment.End, true);
        public static readonly LayoutOptions FillAndExpand = new LayoutOptions(LayoutAlignment.Fill, true);

        public LayoutOptions(LayoutAlignment alignment, bool expands)
        {
            this.Alignment = alignment;
            this.Expands = expands;
        }

        public LayoutAlignment Alignment { get; set; }

        public bool Expands { get; set; }

        public override string ToString() => this.Alignment + (this.Expands ? "AndExpand" : string.Empty);
    }

    public enum LayoutAlignment
    {
        Start,
        Center,
        End,
        Fill
    }

    /// <summary>
    /// The height of a grid row or the width of a grid column.
    /// </summary>
    public struct GridLength
    {
        public static readonly GridLength Auto = new GridLength(1, GridUnitType.Auto);

        public GridLength(double value)
            : this(value, GridUnitType.Absolute)
        {
        }

        /// <summary>
        /// This stub accepts a negative or NaN value; Xamarin.Forms throws ArgumentException for
        /// such values.
        /// </summary>
        public GridLength(double value, GridUnitType type)
        {
            this.Value = value;
            this.GridUnitType = type;
        }

        public double Value { get; }

        public GridUnitType GridUnitType { get; }

        public bool IsAbsolute => this.GridUnitType == GridUnitType.Absolute;

        public bool IsStar => this.GridUnitType == GridUnitType.Star;

        public bool IsAuto => this.GridUnitType == GridUnitType.Auto;

        public static implicit operator GridLength(double absoluteValue) => new GridLength(absoluteValue);

        public override string ToString() => this.IsAuto ? "Auto" : this.IsStar ? this.Value + "*" : this.Value.ToString();
    }
}
