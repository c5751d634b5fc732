// Stand-in for ImageCircle.Forms.Plugin.Abstractions.CircleImage: an image shown in a circle.
namespace ImageCircle.Forms.Plugin.Abstractions
{
    using Xamarin.Forms;

    /// <summary>
    /// An image shown in a circle.
    /// </summary>
    public class CircleImage : Image
    {
    }
}
