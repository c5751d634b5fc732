/*
 * Sets up a video player that takes its play/pause command, progress, status and current profile
 * from a TileViewModel binding context, and asks to start playback once ready.
 */
using Privelia.Mobile.Forms.ViewModels.Dating;
using Privelia.Mobile.Model;
using Xamarin.Forms;

namespace Privelia.Mobile.Forms.Controls.Players
{
    public class VideoProfilePlayer : VideoPlayer
    {
        public static readonly BindableProperty CurrentVideoProperty =
            BindableProperty.Create<VideoProfilePlayer, Profile>(
                p => p.CurrentVideo, null, BindingMode.OneWay);

        public VideoProfilePlayer()
        {
            // These bindings use property paths on TileViewModel and take effect only when a
            // BindingContext is assigned to this control or inherited from a parent.
            this.SetBinding<TileViewModel>(VideoPlayer.PlayPauseCommandProperty, p => p.PlayCommand);
            this.SetBinding<TileViewModel>(VideoPlayer.ProgressProperty, p => p.Progress);
            this.SetBinding<TileViewModel>(VideoPlayer.StatusProperty, p => p.Status);
            this.SetBinding<TileViewModel>(VideoProfilePlayer.CurrentVideoProperty, p => p.CurrentVideo);
            this.StartPlayWhenReady = true;
        }

        public Profile CurrentVideo
        {
            get { return (Profile)GetValue(CurrentVideoProperty); }
            set { SetValue(CurrentVideoProperty, value); }
        }

        /// <summary>
        /// This is a plain auto-property, not a bindable one, so bindings can't change it; the
        /// constructor sets it to true.
        /// </summary>
        public bool StartPlayWhenReady
        {
            get;
            set;
        }
    }
}
