using Android.Media;
using Privelia.Mobile.Services.Contracts;

namespace Privelia.Mobile.Droid.Services
{
	/// <summary>
	/// Android implementation of the <see cref="ILocalSoundService"/>: no sound files are bundled, so the sounds
	/// are played as system tones.
	/// </summary>
	public class LocalSoundService : ILocalSoundService
	{
		private const int ToneDurationMs = 150;

		/// <inheritdoc cref="ILocalSoundService"/>
		public void PlayLocalSound(LocalSound sound)
		{
			// Volume 50 of 0 to 100 on the notification stream; a new generator is created on each
			// call.
			var toneGenerator = new ToneGenerator(Stream.Notification, 50);
			toneGenerator.StartTone(GetTone(sound), ToneDurationMs);
		}

		private static Tone GetTone(LocalSound sound)
		{
			switch (sound)
			{
				case LocalSound.Like:
				case LocalSound.Match:
					return Tone.PropAck;
				case LocalSound.Dislike:
					return Tone.PropNack;
				case LocalSound.NewMessage:
				case LocalSound.NewMessage2:
				case LocalSound.Notification:
					return Tone.PropBeep2;
				// Sounds not listed play the plain beep.
				default:
					return Tone.PropBeep;
			}
		}
	}
}
