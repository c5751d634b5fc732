namespace Privelia.Mobile.Forms.ViewModels
{
    public enum VideoStatus
    {
        Loading = 0,
        Playing,
        Paused
    }
}
