/*
 * Builds a vertical stack of two centred labels: a large title and a short slogan below it. Text
 * comes from AppResources; fonts and colour come from Application.Current.Resources.
 */
using Privelia.Mobile.Forms.Resources;
using Xamarin.Forms;

namespace Privelia.Mobile.Forms.Controls
{
    public class PriveliaLogo : StackLayout
    {

        public PriveliaLogo()
        {
            // Device.OnPlatform takes the iOS, Android and Windows Phone values in that order.
            // This gives 60 on iOS and 80 on the other two.
            var logo = new Label
            {
                Text = AppResources.PriveliaLabel,
                FontFamily = (string)Application.Current.Resources["DefaultLightFontFamily"],
                FontSize = Device.OnPlatform(60, 80, 80),
                BackgroundColor = Color.Transparent,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                TextColor = (Color) Application.Current.Resources["LightGreyColor"]
            };

            // Uses the regular font family, while the title uses the light one. Sizes are 16 on
            // iOS and 21 elsewhere.
            var slogan = new Label
            {
                Text = AppResources.ShortSloganLabel,
                FontFamily = (string)Application.Current.Resources["DefaultFontFamily"],
                FontSize = Device.OnPlatform(16, 21, 21),
                BackgroundColor = Color.Transparent,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                TextColor = (Color) Application.Current.Resources["LightGreyColor"]
            };

            // Order matters: the stack draws the title above the slogan.
            Children.Add(logo);
            Children.Add(slogan);
        }
    }
}
