namespace Privelia.Mobile.Forms.Extensions
{
    using XLabs.Platform.Device;

    /// <summary>
    /// Sizes derived from the device's display.
    /// </summary>
    public static class DeviceExtensions
    {
        /// <summary>
        /// Gets the height of a square as wide as the screen, relative to the screen height below a bar.
        /// </summary>
        /// <param name="device">The device.</param>
        /// <param name="offset">The height of the bar above.</param>
        /// <returns>The relative height (1 = the whole height below the bar).</returns>
        public static double GetHeightRelativeToWidth(this IDevice device, double offset)
        {
            // Width and offset must use the height's units. Example: width 1080, height 1920,
            // offset 120 gives 1080 / 1800 = 0.6. An offset equal to the height divides by zero
            // and yields infinity.
            return device.Display.Width / (device.Display.Height - offset);
        }
    }
}
