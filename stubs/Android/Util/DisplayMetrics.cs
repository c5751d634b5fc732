// Stand-in for Android.Util.DisplayMetrics: the size and density of the screen.
namespace Android.Util
{
    /// <summary>
    /// The screen's size in pixels and its density (pixels per dp).
    /// </summary>
    public class DisplayMetrics : Java.Lang.Object
    {
        public int WidthPixels { get; set; }

        public int HeightPixels { get; set; }

        public float Density { get; set; }
    }
}
