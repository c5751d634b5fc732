/*
 * Keeps a native VideoChatView in step with a VideoChatPlayer's CurrentVideoUrl. The value is
 * pushed once when an element is attached and again on every later change of that property.
 */
using System.ComponentModel;
using Android.Content;
using Privelia.Mobile.Droid.Views;
using Privelia.Mobile.Forms.Controls.Players;
using Xamarin.Forms.Platform.Android;

namespace Privelia.Mobile.Droid.Renderers
{
    public class VideoChatPlayerRenderer : VideoPlayerRenderer<VideoChatPlayer, VideoChatView>
    {
        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);
            if (e.PropertyName == VideoChatPlayer.CurrentVideoUrlProperty.PropertyName)
            {
                Control.CurrentVideoUrl = Element.CurrentVideoUrl;
            }
        }

        protected override void OnElementChanged(ElementChangedEventArgs<VideoChatPlayer> e)
        {
            base.OnElementChanged(e);
            if (e.NewElement != null)
            {
                // Set on attach so the view holds the bound URL before any change notification
                // arrives.
                Control.CurrentVideoUrl = e.NewElement.CurrentVideoUrl;
            }
        }

        protected override VideoChatView CreateElement()
        {
            // Creates the native chat view on the renderer's Context.
            return new VideoChatView(Context);
        }
    }
}
