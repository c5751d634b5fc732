namespace Privelia.Mobile.Repository
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;

    using Contracts;

    using Data.Contracts;


    using Privelia.Mobile.Model;
    using Privelia.Service.Domain;

    using SQLite.Net.Async;

    /// <summary>
    /// Class ProfileRepository.
    /// </summary>
    [Preserve(Conditional = false)]
    public class ProfileRepository : Repository<Profile>, IProfileRepository
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ProfileRepository"/> class.
        /// </summary>
        /// <param name="unitOfWork">The unit of work.</param>
        public ProfileRepository(IUnitOfWork unitOfWork)
            : base(unitOfWork)
        {
        }

        #endregion

        #region Methods

        /// <summary>
        /// Gets the Last ViewOrder saved in DB
        /// </summary>
        /// <returns>The last ViewOrder saved in DB.</returns>
        public async Task<int> GetLastViewOrder()
        {
            // Highest ViewOrder over all profiles, staged or not; 0 when the table is empty.
            var lastProfile = await Connection.Table<Profile>().OrderByDescending(p => p.ViewOrder).FirstOrDefaultAsync();
            return lastProfile != null ? lastProfile.ViewOrder : 0;
        }

        /// <summary>
        /// Gets the Profile Count not staged
        /// </summary>
        /// <returns>Number of unstaged and not seen profiles.</returns>
        public Task<int> GetUnstagedProfileCount()
        {
            // A profile is queued only while it is unstaged, has no opinion and was never shown.
            // GetNextProfile and GetUnstagedProfiles repeat these three conditions and must stay
            // in step with this one.
            return Connection.Table<Profile>().Where(p => p.Staged == false && p.Like == null && p.LastViewDate == null).CountAsync();
        }

        /// <summary>
        /// Gets the Staged Profiles
        /// </summary>
        /// <returns>Staged ProfileMatches.</returns>
        public async Task<IList<Profile>> GetStagedProfileMatches()
        {
            // Staged profiles come back in ascending ViewOrder.
            return await Connection.Table<Profile>().Where(p => p.Staged).OrderBy(p => p.ViewOrder).ToListAsync();
        }

        /// <summary>
        /// Gets the next profile.
        /// </summary>
        /// <returns>The next profile .</returns>
        public async Task<Profile> GetNextProfile()
        {
            // Null when no queued profile is left.
            var profile = await Connection.Table<Profile>().Where(p => p.Staged == false && p.Like == null && p.LastViewDate == null).OrderBy(p => p.ViewOrder).FirstOrDefaultAsync();

            return profile;
        }

        /// <summary>
        /// Gets the profiles not staged and not seen
        /// </summary>
        /// <param name="amount">Amount of profiles to retrieve.</param>
        /// <returns>Unstaged profiles in view order.</returns>
        public async Task<IEnumerable<Profile>> GetUnstagedProfiles(int amount)
        {
            // Returns fewer than amount profiles when the queue is shorter than that.
            return await Connection.Table<Profile>().Where(p => p.Staged == false && p.Like == null && p.LastViewDate == null).OrderBy(p => p.ViewOrder).Take(amount).ToListAsync();
        }

        /// <summary>
        /// Adds the opinion.
        /// </summary>
        /// <param name="profileId">the Profile id the opinion refers to</param>
        /// <param name="like">whether the profile is liked</param>
        /// <returns>Task representing the asynchronous operation.</returns>
        public async Task AddOpinion(Guid profileId, bool like)
        {
            // Every opinion becomes a new row, so changing an opinion adds rows rather than
            // updating one. GetLastDirtyOpinions keeps only the latest per profile.
            var opinion = new Opinion()
            {
                ProfileId = profileId,
                Like = like,
                OpinionDate = DateTime.UtcNow,
                IsDirty = true
            };

            await Connection.InsertAsync(opinion);
        }

        /// <summary>
        /// Gets the last dirty  opinions done 
        /// </summary>
        /// <returns>Enumerable with opinions done.</returns>
        public async Task<IEnumerable<Opinion>> GetLastDirtyOpinions()
        {
            var opinions = await Connection.Table<Opinion>().Where(p => p.IsDirty).ToListAsync();

            // Keeps the newest dirty opinion for each profile. Example: an unsent like followed by
            // an unsent dislike of the same profile yields only the dislike.
            return opinions.GroupBy(p => p.ProfileId, p => p, (profileId, o) => o.OrderByDescending(p => p.OpinionDate).FirstOrDefault());
        }

        /// <summary>
        /// Sets all opinions undirty
        /// </summary>
        /// <returns>Task representing the asynchronous operation.</returns>
        public async Task SetAllOpinionsUnDirty()
        {
            // The dirty rows are read before the transaction starts, so an opinion added in
            // between stays dirty.
            var opinions = await Connection.Table<Opinion>().Where(p => p.IsDirty).ToListAsync();

            await Connection.RunInTransactionAsync(
                conn =>
                {
                    foreach (var opinion in opinions)
                    {
                        opinion.IsDirty = false;
                        conn.Update(opinion);
                    }

                    conn.Commit();
                });
        }

        /// <summary>
        /// Sets the opinions of the profile undirty
        /// </summary>
        /// <param name="profileId">The Profile ID to set undirty</param>
        /// <returns>Task representing the asynchronous operation.</returns>
        public async Task SetOpinionUnDirty(Guid profileId)
        {
            // Clears every dirty opinion of the profile, including the older ones that
            // GetLastDirtyOpinions skipped.
            var opinions = await Connection.Table<Opinion>().Where(p => p.ProfileId == profileId && p.IsDirty).ToListAsync();

            await Connection.RunInTransactionAsync(
                conn =>
                {
                    foreach (var opinion in opinions)
                    {
                        opinion.IsDirty = false;
                        conn.Update(opinion);
                    }

                    conn.Commit();
                });
        }

        #endregion
    }
}
