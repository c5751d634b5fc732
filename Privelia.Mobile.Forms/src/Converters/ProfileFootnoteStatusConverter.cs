namespace Privelia.Mobile.Forms.Converters
{
    using System;
    using System.Globalization;
    using Privelia.Mobile.Forms.ViewModels.Chat;
    using Xamarin.Forms;

    /// <summary>
    /// Tells in words whether the other profile of a chat is online.
    /// </summary>
    public class ProfileFootnoteStatusConverter : IValueConverter
    {
        /// <summary>
        /// Returns the text of a <see cref="ProfileFootnoteStatus"/> value.
        /// </summary>
        /// <param name="value">The status as int.</param>
        /// <param name="targetType">The target type.</param>
        /// <param name="parameter">Not used.</param>
        /// <param name="culture">Not used.</param>
        /// <returns>The text.</returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Only a boxed int is read. A boxed ProfileFootnoteStatus is not an int, so it falls
            // back, as null does, to ActiveNotServer and shows "Offline".
            switch (value is int ? (ProfileFootnoteStatus)(int)value : ProfileFootnoteStatus.ActiveNotServer)
            {
                case ProfileFootnoteStatus.ActiveRecently:
                    return "Online";
                case ProfileFootnoteStatus.Inactive:
                    return "Not active for a month";
                // Every status but ActiveRecently and Inactive shows "Offline", including ints
                // outside the enum.
                default:
                    return "Offline";
            }
        }

        /// <summary>
        /// Not supported: the text does not set the status.
        /// </summary>
        /// <param name="value">The text.</param>
        /// <param name="targetType">The target type.</param>
        /// <param name="parameter">Not used.</param>
        /// <param name="culture">Not used.</param>
        /// <returns>Nothing.</returns>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Throws, so this converter fits only bindings that do not write back.
            throw new NotSupportedException();
        }
    }
}
