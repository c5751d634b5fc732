/*
 * Platform contract for reading the current culture and applying the locale.
 */
using System.Globalization;

namespace Privelia.Mobile.Forms
{
    public interface ILocalize
    {
        CultureInfo GetCurrentCultureInfo();

        void SetLocale();
    }
}
