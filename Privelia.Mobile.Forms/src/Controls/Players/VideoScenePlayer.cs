/*
 * Adds three bindable properties to the video player: a video scene and a start and end position.
 * All three flow one way from the bound source to the control.
 */
using Privelia.Mobile.Model;
using Xamarin.Forms;

namespace Privelia.Mobile.Forms.Controls.Players
{
    public class VideoScenePlayer : VideoPlayer
    {
        public static readonly BindableProperty VideoSceneProperty =
            BindableProperty.Create<VideoScenePlayer, VideoScene>(
                p => p.VideoScene, null, BindingMode.OneWay);

        public VideoScene VideoScene
        {
            get { return (VideoScene)GetValue(VideoSceneProperty); }
            set { SetValue(VideoSceneProperty, value); }
        }

        /// <summary>
        /// The default is 0, and EndPosition defaults to 1, so a player with neither value bound
        /// covers the range from 0 to 1.
        /// </summary>
        public static readonly BindableProperty StartPositionProperty =
            BindableProperty.Create<VideoScenePlayer,double>(
                p => p.StartPosition, 0, BindingMode.OneWay);

        public double StartPosition
        {
            // The unboxing cast to double works because the property is declared as double and its
            // default is stored as a double.
            get { return (double)GetValue(StartPositionProperty); }
            set { SetValue(StartPositionProperty, value); }
        }

        /// <summary>
        /// The generic overload types the default as double, so the literal 1 is stored as 1.0 and
        /// the getter's unboxing cast accepts it.
        /// </summary>
        public static readonly BindableProperty EndPositionProperty =
            BindableProperty.Create<VideoScenePlayer, double>(
                p => p.EndPosition, 1, BindingMode.OneWay);

        public double EndPosition
        {
            get { return (double)GetValue(EndPositionProperty); }
            set { SetValue(EndPositionProperty, value); }
        }

    }
}
