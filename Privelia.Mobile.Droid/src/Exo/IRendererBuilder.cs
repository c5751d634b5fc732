namespace Privelia.Mobile.Droid.Exo
{
	/// <summary>
	/// Builds the track renderers of a <see cref="VideoPlayer"/>; it hands them to
	/// <see cref="VideoPlayer.OnRenderers"/>, or a failure to <see cref="VideoPlayer.OnRenderersError"/>.
	/// </summary>
	public interface IRendererBuilder
	{
		/// <summary>
		/// Gets the media the renderers play, for logging.
		/// </summary>
		string Source { get; }

		/// <summary>
		/// Must call back exactly one of OnRenderers or OnRenderersError. The shown builders do so
		/// before they return.
		/// </summary>
		void BuildRenderers(VideoPlayer player);
	}
}
