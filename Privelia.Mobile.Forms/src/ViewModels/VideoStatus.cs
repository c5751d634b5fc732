/*
 * Playback states in which Play, Stopped and WaitingForContent are aliases equal to Playing,
 * Paused and Loading.
 */
namespace Privelia.Mobile.Forms.ViewModels
{
    public enum VideoStatus
    {
        Loading = 0,
        Playing,
        Paused,
        Unknown,
        Play = Playing,
        Stopped = Paused,
        WaitingForContent = Loading
    }
}
