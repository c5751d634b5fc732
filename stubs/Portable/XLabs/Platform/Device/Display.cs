// Stand-in for XLabs' platform IDisplay implementation: the screen size as plain values.
namespace XLabs.Platform.Device
{
    /// <summary>
    /// A screen whose size is set from outside.
    /// </summary>
    public class Display : IDisplay
    {
        public Display(int width, int height)
        {
            this.Width = width;
            this.Height = height;
        }

        public int Height { get; set; }

        public int Width { get; set; }
    }
}
