/*
 * Mirrors a VideoProfilePlayer onto its native VideoProfilePlayerView. The current video and the
 * StartPlayWhenReady flag are copied when an element is attached. After that, only changes of
 * CurrentVideo are forwarded.
 */
using System.ComponentModel;
using Android.Content;
using Privelia.Mobile.Droid.Views;
using Privelia.Mobile.Forms.Controls.Players;
using Xamarin.Forms.Platform.Android;

namespace Privelia.Mobile.Droid.Renderers
{
    public class VideoProfilePlayerRenderer : VideoPlayerRenderer<VideoProfilePlayer, VideoProfilePlayerView>
    {
        protected override void OnElementChanged(ElementChangedEventArgs<VideoProfilePlayer> e)
        {
            base.OnElementChanged(e);
            if (e.NewElement != null)
            {
                // A null video is not pushed on attach, so the view keeps what it holds; the
                // play-when-ready flag is copied either way.
                if (Element.CurrentVideo != null)
                {
                    Control.CurrentVideo = Element.CurrentVideo;
                }
                Control.StartPlayWhenReady = Element.StartPlayWhenReady;
            }
        }

        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);
            if (e.PropertyName == VideoProfilePlayer.CurrentVideoProperty.PropertyName)
            {
                // On later changes a null CurrentVideo is passed through as well.
                Control.CurrentVideo = Element.CurrentVideo;
            }
        }

        protected override VideoProfilePlayerView CreateElement()
        {
            return new VideoProfilePlayerView(Context);
        }
    }
}
