/*
 * Plays one LocalSound value; the call returns nothing.
 */
namespace Privelia.Mobile.Services.Contracts
{
	public interface ILocalSoundService
	{
		void PlayLocalSound (LocalSound sound);
	}
}
