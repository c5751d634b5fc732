/*
 * Extends the video player with a bindable string, CurrentVideoUrl, that defaults to null and
 * binds one-way, so values flow from source to control.
 */
using Xamarin.Forms;

namespace Privelia.Mobile.Forms.Controls.Players
{
    public class VideoChatPlayer : VideoPlayer
    {
        public static readonly BindableProperty CurrentVideoUrlProperty =
            BindableProperty.Create<VideoChatPlayer, string>(p => p.CurrentVideoUrl, null, BindingMode.OneWay);

        public string CurrentVideoUrl
        {
            get => (string)GetValue(CurrentVideoUrlProperty);
            set => SetValue(CurrentVideoUrlProperty, value);
        }
    }
}
