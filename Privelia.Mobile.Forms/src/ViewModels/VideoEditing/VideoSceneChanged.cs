/*
 * Callback signature that carries VideoSceneChangedEventArgs and has no sender parameter.
 */
namespace Privelia.Mobile.Forms.ViewModels.VideoEditing
{
    public delegate void VideoSceneChanged(VideoSceneChangedEventArgs args);
}
