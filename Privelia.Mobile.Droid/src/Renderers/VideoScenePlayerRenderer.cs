/*
 * Drives a native VideoScenePlayerView from a VideoScenePlayer. On the first attach it loads the
 * element's scene and uses the scene's stored selection as the start and end positions. Afterwards
 * it forwards changes of VideoScene, StartPosition and EndPosition, one property at a time.
 */
using System.ComponentModel;
using Android.Content;
using Privelia.Mobile.Droid.Views;
using Privelia.Mobile.Forms.Controls.Players;
using Xamarin.Forms.Platform.Android;

namespace Privelia.Mobile.Droid.Renderers
{
    public class VideoScenePlayerRenderer : LocalVideoPlayerRenderer<VideoScenePlayer, VideoScenePlayerView>
    {
        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);
            // Changes that arrive before a native view exists are dropped.
            if (Control == null)
            {
                return;
            }
            if (e.PropertyName == VideoScenePlayer.VideoSceneProperty.PropertyName)
            {
                Control.VideoScene = Element.VideoScene;
            }
            if (e.PropertyName == VideoScenePlayer.StartPositionProperty.PropertyName)
            {
                Control.StartPosition = Element.StartPosition;
            }
            if (e.PropertyName == VideoScenePlayer.EndPositionProperty.PropertyName)
            {
                Control.EndPosition = Element.EndPosition;
            }
        }

        protected override void OnElementChanged(ElementChangedEventArgs<VideoScenePlayer> e)
        {
            base.OnElementChanged(e);
            // Runs only for the first element; replacing one element with another does not reload
            // the scene.
            if (e.NewElement != null && e.OldElement == null)
            {
                // A scene with a blank filename is not loaded at attach time.
                if (Element.VideoScene != null && !string.IsNullOrWhiteSpace(Element.VideoScene.Filename))
                {
                    Control.VideoScene = Element.VideoScene;
                    // Start and end come from the scene's own selection, not from the element's
                    // StartPosition and EndPosition; those take effect only when they change
                    // later.
                    Control.StartPosition = Element.VideoScene.SelectionStart;
                    Control.EndPosition = Element.VideoScene.SelectionEnd;
                }
            }
        }

        protected override VideoScenePlayerView CreateElement()
        {
            // Creates the native scene player view on the renderer's Context.
            return new VideoScenePlayerView(Context);
        }
    }
}
