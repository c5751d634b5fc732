/*
 * Forwards a VideoPreviewPlayer's VideoScenes to its native VideoPreviewPlayerView, both on attach
 * and whenever the bound property changes.
 */
using System.ComponentModel;
using Android.Content;
using Privelia.Mobile.Droid.Views;
using Privelia.Mobile.Forms.Controls.Players;
using Xamarin.Forms.Platform.Android;

namespace Privelia.Mobile.Droid.Renderers
{
    public class VideoPreviewPlayerRenderer : LocalVideoPlayerRenderer<VideoPreviewPlayer, VideoPreviewPlayerView>
    {
        protected override void OnElementChanged(ElementChangedEventArgs<VideoPreviewPlayer> e)
        {
            base.OnElementChanged(e);
            // On attach a null list is skipped, so the view keeps its own value.
            if (e.NewElement != null && Element.VideoScenes != null)
            {
                Control.VideoScenes = Element.VideoScenes;
            }
        }

        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);
            // Unlike the attach path, this passes a change to null through to the view.
            if (e.PropertyName == VideoPreviewPlayer.VideoScenesProperty.PropertyName)
            {
                Control.VideoScenes = Element.VideoScenes;
            }
        }

        protected override VideoPreviewPlayerView CreateElement()
        {
            // Creates the native preview view on the renderer's Context.
            return new VideoPreviewPlayerView(Context);
        }
    }
}
