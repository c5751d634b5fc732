namespace Privelia.Mobile.Droid.Exo.DRM
{
	/// <summary>
	/// Answers the license requests of protected content (not used: the videos are not protected).
	/// </summary>
	public interface IMediaDrmCallback
	{
	}
}
