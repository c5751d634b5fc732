/*
 * Callback signature that takes plain EventArgs and has no sender parameter.
 */
namespace Privelia.Mobile.Forms.ViewModels.Dating
{
    public delegate void TileReadyToPlay(System.EventArgs args);
}
