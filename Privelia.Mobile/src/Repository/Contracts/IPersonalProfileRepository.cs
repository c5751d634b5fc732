/*
 * Local store for the user's profile, adding GetPersonalProfile, which returns one
 * PersonalProfile, to the generic members.
 */
using System.Threading.Tasks;
using Privelia.Mobile.Model;

namespace Privelia.Mobile.Repository.Contracts
{
	public interface IPersonalProfileRepository : IRepository<PersonalProfile>, IReadOnlyLocalRepository<PersonalProfile>
	{
		Task<PersonalProfile> GetPersonalProfile ();
	}
}
