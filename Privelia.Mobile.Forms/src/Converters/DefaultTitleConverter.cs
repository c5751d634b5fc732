namespace Privelia.Mobile.Forms.Converters
{
    using System;
    using System.Globalization;
    using Privelia.Mobile.Forms.Resources;
    using Xamarin.Forms;

    /// <summary>
    /// Shows a page's title, or the app's name when the page has none.
    /// </summary>
    public class DefaultTitleConverter : IValueConverter
    {
        /// <summary>
        /// Returns the title, or the app's name when it is empty.
        /// </summary>
        /// <param name="value">The title.</param>
        /// <param name="targetType">The target type.</param>
        /// <param name="parameter">Not used.</param>
        /// <param name="culture">Not used.</param>
        /// <returns>The text to show.</returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A value that is not a string becomes null and so shows the app's name, the same as
            // an empty title.
            var title = value as string;
            return string.IsNullOrEmpty(title) ? AppResources.PriveliaLabel : title;
        }

        /// <summary>
        /// Returns the shown text as title.
        /// </summary>
        /// <param name="value">The shown text.</param>
        /// <param name="targetType">The target type.</param>
        /// <param name="parameter">Not used.</param>
        /// <param name="culture">Not used.</param>
        /// <returns>The title.</returns>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The text is returned unchanged. If the target ever sends back the app's name shown
            // for an empty title, that name goes back as the title.
            return value;
        }
    }
}
