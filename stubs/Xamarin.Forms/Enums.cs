// Stand-in for the enumerations of Xamarin.Forms that the app and its XAML name.
namespace Xamarin.Forms
{
    using System;

    public enum BindingMode
    {
        Default,
        TwoWay,
        OneWay,
        OneWayToSource,
        OneTime
    }

    public enum TextAlignment
    {
        Start,
        Center,
        End
    }

    public enum LineBreakMode
    {
        NoWrap,
        WordWrap,
        CharacterWrap,
        HeadTruncation,
        TailTruncation,
        MiddleTruncation
    }

    public enum StackOrientation
    {
        Vertical,
        Horizontal
    }

    public enum ScrollToPosition
    {
        MakeVisible,
        Start,
        Center,
        End
    }

    [Flags]
    public enum AbsoluteLayoutFlags
    {
        None = 0,
        XProportional = 1,
        YProportional = 2,
        WidthProportional = 4,
        HeightProportional = 8,
        PositionProportional = XProportional | YProportional,
        SizeProportional = WidthProportional | HeightProportional,
        All = PositionProportional | SizeProportional
    }

    public enum GridUnitType
    {
        Absolute,
        Star,
        Auto
    }

    public enum Aspect
    {
        AspectFit,
        AspectFill,
        Fill
    }
}
