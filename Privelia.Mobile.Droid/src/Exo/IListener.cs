using System;

namespace Privelia.Mobile.Droid.Exo
{
	/// <summary>
	/// Told about the state, errors and video size of a <see cref="VideoPlayer"/>.
	/// </summary>
	public interface IListener
	{
		/// <summary>
		/// playbackState is one of the ExoPlayer state constants. VideoPlayer forwards every state
		/// change the player reports, together with its play-when-ready flag.
		/// </summary>
		void OnStateChanged(bool playWhenReady, int playbackState);

		/// <summary>
		/// Called both when the renderers cannot be built and when the player itself reports an
		/// error.
		/// </summary>
		void OnError(Exception e);

		void OnVideoSizeChanged(int width, int height, float pixelWidthHeightRatio);
	}

	/// <summary>
	/// Told about text (subtitles) of a <see cref="VideoPlayer"/>.
	/// </summary>
	public interface ITextListener
	{
		void OnText(string text);
	}

	/// <summary>
	/// Told about the loads of a <see cref="VideoPlayer"/>.
	/// </summary>
	public interface IInfoListener
	{
		void OnLoadStarted(string source);

		void OnLoadCompleted(string source);
	}

	/// <summary>
	/// Told about errors that a <see cref="VideoPlayer"/> recovers from or reports itself.
	/// </summary>
	public interface IInternalErrorListener
	{
		void OnLoadError(string source, Exception e);
	}
}
