/*
 * Turns each player event it receives into one debug log line. Each line is prefixed with the
 * seconds since StartSession, and state changes carry a one-letter state name.
 */
using System;
using System.Diagnostics;
using Com.Google.Android.Exoplayer;

namespace Privelia.Mobile.Droid.Exo
{
	/// <summary>
	/// Logs the events of a <see cref="VideoPlayer"/> with the time since the session started.
	/// </summary>
	public class EventLogger : IListener, IInfoListener, IInternalErrorListener
	{
		private readonly Stopwatch session = new Stopwatch();

		/// <summary>
		/// Starts timing the session.
		/// </summary>
		public void StartSession()
		{
			// Restart zeroes and starts the stopwatch, so each session counts from its own start.
			// Events logged before the first call show 0.00.
			session.Restart();
			Logger.Current.Debug("[{0}] start", SessionTime);
		}

		public void OnStateChanged(bool playWhenReady, int playbackState)
		{
			Logger.Current.Debug("[{0}] state [{1}, {2}]", SessionTime, playWhenReady, StateName(playbackState));
		}

		public void OnError(Exception e)
		{
			Logger.Current.Debug("[{0}] playerFailed {1}", SessionTime, e.Message);
		}

		public void OnVideoSizeChanged(int width, int height, float pixelWidthHeightRatio)
		{
			Logger.Current.Debug("[{0}] videoSizeChanged [{1}, {2}, {3}]", SessionTime, width, height, pixelWidthHeightRatio);
		}

		public void OnLoadStarted(string source)
		{
			Logger.Current.Debug("[{0}] loadStart {1}", SessionTime, source);
		}

		public void OnLoadCompleted(string source)
		{
			Logger.Current.Debug("[{0}] loadEnd {1}", SessionTime, source);
		}

		public void OnLoadError(string source, Exception e)
		{
			Logger.Current.Debug("[{0}] loadError {1}: {2}", SessionTime, source, e.Message);
		}

		private string SessionTime
		{
			// Whole milliseconds become seconds with two decimals: 1534 ms gives 1.534, formatted
			// as 1.53.
			get { return (session.ElapsedMilliseconds / 1000.0).ToString("0.00"); }
		}

		private static string StateName(int state)
		{
			switch (state)
			{
				case ExoPlayer.StatePreparing:
					return "P";
				case ExoPlayer.StateBuffering:
					return "B";
				case ExoPlayer.StateReady:
					return "R";
				case ExoPlayer.StateEnded:
					return "E";
				default:
					// Any value not listed above logs as I.
					return "I";
			}
		}
	}
}
