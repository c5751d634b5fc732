/*
 * Local store of profiles split into staged and unstaged ones, with a view order and opinions
 * recorded as a like flag. Opinions carry a dirty state that can be listed and cleared per profile
 * or for all.
 */
using System;
using System.Threading.Tasks;
using Privelia.Mobile.Model;
using System.Collections.Generic;

namespace Privelia.Mobile.Repository.Contracts
{
	public interface IProfileRepository : IRepository<Profile>, IReadOnlyLocalRepository<Profile>
	{
		Task<IList<Profile>> GetStagedProfileMatches ();
		Task<int> GetLastViewOrder ();
		Task<int> GetUnstagedProfileCount ();
		Task<Profile> GetNextProfile ();
		Task<IEnumerable<Profile>> GetUnstagedProfiles (int amount);
		Task AddOpinion (Guid profileId,  bool like);
		Task SetOpinionUnDirty (Guid profileId);
		Task<IEnumerable<Opinion>> GetLastDirtyOpinions();
		Task SetAllOpinionsUnDirty ();

	}
}
