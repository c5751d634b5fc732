// Stand-in for XLabs.Platform.Device.IDisplay: the size of the screen.
namespace XLabs.Platform.Device
{
    /// <summary>
    /// The size of the screen in pixels.
    /// </summary>
    public interface IDisplay
    {
        int Height { get; }

        int Width { get; }
    }
}
