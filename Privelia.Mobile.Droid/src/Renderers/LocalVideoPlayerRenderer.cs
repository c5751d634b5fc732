/*
 * Base renderer that pairs a video player element with a native LocalVideoPlayerView built by the
 * subclass in CreateElement. On first attach it creates the view and copies the view's progress
 * and status events into the element's properties. It also gives the element play/pause and replay
 * commands that drive the native control.
 */
using Privelia.Mobile.Droid.Views;
using Privelia.Mobile.Forms.Controls.Players;
using Privelia.Mobile.Forms.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

namespace Privelia.Mobile.Droid.Renderers
{
	public abstract class LocalVideoPlayerRenderer<TVideoPlayer, TVideoPlayerView> : ViewRenderer<TVideoPlayer, TVideoPlayerView> 
		where TVideoPlayer : View, IVideoPlayer 
		where TVideoPlayerView : LocalVideoPlayerView
	{

        protected abstract TVideoPlayerView CreateElement();

        protected override void OnElementChanged(ElementChangedEventArgs<TVideoPlayer> e)
        {
            base.OnElementChanged(e);

            // Runs only on first attach; a later element swap keeps the same native view and does
            // not create new commands.
            if (e.NewElement != null && e.OldElement == null)
            {
                var control = CreateElement();


                control.ProgressChanged += VideoProgressChanged;
                control.StatusChanged += VideoStatusChanged;

                e.NewElement.PlayPauseCommand = new Command(() =>
                {
                    // Toggle: while playing, the command pauses; for any other status it starts
                    // playback.
                    if (Control.Status == VideoStatus.Play)
                        Control.Pause();
                    else
                        Control.Play();
                });
                e.NewElement.ReplayCommand = new Command(() => Control.Replay());
                // The view gets fixed 100 by 100 pixel layout parameters before it becomes the
                // native control.
                control.LayoutParameters = new global::Android.Views.ViewGroup.LayoutParams(100, 100);
                SetNativeControl(control);
            }
        }

        private void VideoProgressChanged(VideoProgressChangedEventArgs args)
        {
            // Element is null after detaching, so events that arrive late are dropped.
            if (Element != null) Element.Progress = args.Progress;
        }
        private void VideoStatusChanged(VideoStatusChangedEventArgs args)
        {
            if (Element != null) Element.Status = args.Status;
        }
    }
}
