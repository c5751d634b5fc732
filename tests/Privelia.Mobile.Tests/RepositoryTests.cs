/*
 * Runs ProfileRepository against a new LocalDatabase for each test, because xUnit creates one
 * instance of the class per test and disposes it afterwards. The tests cover finding added
 * entities, keeping only the last dirty opinion per profile, rolling back a failed transaction and
 * deleting all local data.
 */
namespace Privelia.Mobile.Tests
{
    using System;
    using System.Linq;
    using System.Threading.Tasks;
    using Privelia.Mobile.Model;
    using Privelia.Mobile.Repository;
    using Xunit;

    public class RepositoryTests : IDisposable
    {
        private readonly LocalDatabase database = new LocalDatabase();

        public void Dispose()
        {
            this.database.Dispose();
        }

        [Fact]
        public async Task AddedEntityIsFoundAndDirty()
        {
            var repository = new ProfileRepository(this.database.UnitOfWork);
            var profile = new Profile { FirstName = "Anna", ViewOrder = 3 };

            await repository.AddEntity(profile);

            var found = await repository.FindEntity(profile.Id);
            Assert.Equal("Anna", found.FirstName);
            // A newly added entity is marked dirty; looking up an unknown id answers null rather
            // than throwing.
            Assert.True(found.IsDirty);
            Assert.Null(await repository.FindEntity(Guid.NewGuid()));
        }

        [Fact]
        public async Task OpinionsAreKeptUntilSynchronized()
        {
            var repository = new ProfileRepository(this.database.UnitOfWork);
            var profileId = Guid.NewGuid();

            // Two opinions on the same profile leave a single dirty one, the last, so Like is
            // false.
            await repository.AddOpinion(profileId, true);
            await repository.AddOpinion(profileId, false);
            var opinion = (await repository.GetLastDirtyOpinions()).Single();
            // The opinion was read before the reset; afterwards no dirty opinions remain.
            await repository.SetAllOpinionsUnDirty();

            Assert.False(opinion.Like);
            Assert.Empty(await repository.GetLastDirtyOpinions());
        }

        [Fact]
        public async Task FailedTransactionChangesNothing()
        {
            var repository = new ProfileRepository(this.database.UnitOfWork);

            // The exception thrown inside the transaction reaches the caller, and the profile
            // added before it must not be stored.
            await Assert.ThrowsAnyAsync<Exception>(() => repository.RunInTransaction(transaction =>
            {
                transaction.AddEntity(new Profile());
                throw new InvalidOperationException();
            }));

            Assert.Empty(await repository.All());
        }

        [Fact]
        public async Task DeletingLocalDataEmptiesTheDatabase()
        {
            var profiles = new ProfileRepository(this.database.UnitOfWork);
            await profiles.AddEntity(new Profile());
            await profiles.AddOpinion(Guid.NewGuid(), true);

            // DeleteLocalData clears both the profiles and the opinions.
            await this.database.UnitOfWork.DeleteLocalData();

            Assert.Empty(await profiles.All());
            Assert.Empty(await profiles.GetLastDirtyOpinions());
        }
    }
}
