namespace Privelia.Mobile.Forms.Converters
{
    using System;
    using System.Globalization;
    using Xamarin.Forms;

    /// <summary>
    /// Shows the replay image once a video played to its end, else the pause image.
    /// </summary>
    public class VideoProgressToPauseOrReplayConverter : IValueConverter
    {
        /// <summary>
        /// Returns the image for the video's progress.
        /// </summary>
        /// <param name="value">The progress (0 to 1).</param>
        /// <param name="targetType">The target type.</param>
        /// <param name="parameter">Not used.</param>
        /// <param name="culture">Not used.</param>
        /// <returns>The image.</returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Only a boxed double is read. A float, an int or null counts as 0 and shows the pause
            // image.
            var progress = value is double ? (double)value : 0;
            // Uses ">= 1", so a progress that overshoots, such as 1.02, still shows replay, while
            // 0.999 still shows pause.
            return new FileImageSource { File = progress >= 1 ? "replaywhite.png" : "pausewhite.png" };
        }

        /// <summary>
        /// Not supported: the image does not set the progress.
        /// </summary>
        /// <param name="value">The image.</param>
        /// <param name="targetType">The target type.</param>
        /// <param name="parameter">Not used.</param>
        /// <param name="culture">Not used.</param>
        /// <returns>Nothing.</returns>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
