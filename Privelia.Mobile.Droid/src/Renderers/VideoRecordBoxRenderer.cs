/*
 * Hosts a native video recorder for a VideoRecordBox and links the two in both directions. The
 * native VideoRecordView is created only on the first attach, and the Forms element receives a
 * command that toggles recording on it. Recorder events flow back to the element as IsRecording,
 * RecordTime and a call to RecordingFinishedCommand. Camera switches and scene changes on the
 * element are pushed down to the recorder.
 */
using System.ComponentModel;
using Android.Content;
using Android.Views;
using Privelia.Mobile.Droid.Views;
using Privelia.Mobile.Forms.Controls.Players;
using Privelia.Mobile.Forms.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using View = Android.Views.View;

namespace Privelia.Mobile.Droid.Renderers
{
    public class VideoRecordBoxRenderer : ViewRenderer<VideoRecordBox, View>
    {
        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);
            // There is no native control to update until the first attach creates the recorder.
            if (Control == null)
            {
                return;
            }
            // Any change of IsCameraSwitched, to true or to false, triggers one camera switch, so
            // the property works as a toggle.
            if (e.PropertyName == VideoRecordBox.IsCameraSwitchedProperty.PropertyName)
            {
                ((IVideoRecordView) Control).SwitchCamera();
            }
            if (e.PropertyName == VideoRecordBox.VideoSceneProperty.PropertyName)
            {
                ((IVideoRecordView) Control).VideoScene = Element.VideoScene;
            }
        }

        protected override void OnElementChanged(ElementChangedEventArgs<VideoRecordBox> e)
        {
            base.OnElementChanged(e);
            // Runs only for the first element; a later element replacing it gets no new recorder
            // or command.
            if (e.NewElement != null && e.OldElement == null)
            {
                IVideoRecordView control = new VideoRecordView(Context){
                    VideoScene = e.NewElement.VideoScene
                };
                control.ProgressChanged += VideoProgressChanged;
                control.RecordingStopped += ElementOnRecordingStopped;
                control.RecordingStarted += ElementOnRecordingStarted;
                control.VideoScene = Element.VideoScene;
                // The command closes over this recorder instance and keeps driving it for as long
                // as the element holds the command.
                e.NewElement.SwitchRecordingVideoCommand = new Command(() =>
                {
                    control.SwitchRecording();
                });
                if (Element.VideoScene != null && !string.IsNullOrWhiteSpace(Element.VideoScene.Filename))
                {
                    control.VideoScene = Element.VideoScene;
                }
                SetNativeControl((View) control);
            }
        }

        /// <summary>
        /// Recorder callbacks do nothing when no element is attached.
        /// </summary>
        private void ElementOnRecordingStarted()
        {
            if (Element != null)
            {
                Element.IsRecording = true;
            }
        }

        private void ElementOnRecordingStopped()
        {
            if (Element != null)
            {
                // The recording flag is cleared before the finished command runs, so the command
                // already sees IsRecording as false.
                Element.IsRecording = false;
                Element.RecordingFinishedCommand.Execute(null);
            }
        }

        private void VideoProgressChanged(VideoProgressChangedEventArgs args)
        {
            if (Element != null)
            {
                // Copies the recorder's reported progress into the element's RecordTime.
                Element.RecordTime = args.Progress;
            }
        }
    }
}
