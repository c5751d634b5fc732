/*
 * Contract for a video player exposing playback progress, status, and bindable play/pause and
 * replay commands.
 */
using Xamarin.Forms;

namespace Privelia.Mobile.Forms.Controls.Players
{
    public interface IVideoPlayer
    {
        double Progress { get; set; }
        ViewModels.VideoStatus Status { get; set; }
        Command PlayPauseCommand { get; set; }
        Command ReplayCommand { get; set; }
    }
}
