/*
 * Adds one bindable list of video scenes to the video player, kept in the Xamarin.Forms property
 * system so a view model can bind it one way.
 */
using Privelia.Mobile.Model;
using Xamarin.Forms;

namespace Privelia.Mobile.Forms.Controls.Players
{
    public class VideoPreviewPlayer:VideoPlayer
    {
        /// <summary>
        /// The default is null, so the getter returns null until a list is bound or set.
        /// </summary>
        public static readonly BindableProperty VideoScenesProperty =
            BindableProperty.Create<VideoPreviewPlayer, System.Collections.Generic.IList<VideoScene>>(
                p => p.VideoScenes, null, BindingMode.OneWay);

        public System.Collections.Generic.IList<VideoScene> VideoScenes
        {
            get { return (System.Collections.Generic.IList<VideoScene>)GetValue(VideoScenesProperty); }
            set { SetValue(VideoScenesProperty, value); }
        }
    }
}
