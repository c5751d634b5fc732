/*
 * Empty marker that IReadOnlyLocalRepository derives from, giving the local repositories one
 * shared base type.
 */
namespace Privelia.Mobile.Repository.Contracts
{
	public interface ILocalRepository
	{
	}
}
