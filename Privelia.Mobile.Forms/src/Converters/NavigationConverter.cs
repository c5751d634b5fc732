/*
 * Wraps the INavigation handed back by a binding into a ViewModelNavigation when converting from
 * the view side to the source side.
 */
using System;
using System.Globalization;
using Privelia.Mobile.Forms.ViewModels;
using Xamarin.Forms;

namespace Privelia.Mobile.Forms.Converters
{
    public class NavigationConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, Object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        public object ConvertBack(object value, Type targetType, Object parameter, CultureInfo culture)
        {
            // A null value passes the cast; any other non-INavigation object throws
            // InvalidCastException.
            return new ViewModelNavigation((INavigation)value);
        }
    }
}
