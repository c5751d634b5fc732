/*
 * Tests the services on a new LocalDatabase and a TestDevice built on it, made again for each
 * test. The connectors share the device's ConnectorClient, and the device also serves as the
 * account cache and as the switch that takes the app offline. The log test uses the static
 * Logger.Current, which is why parallel runs are disabled for the assembly.
 */
namespace Privelia.Mobile.Tests
{
    using System;
    using System.Linq;
    using System.Threading.Tasks;
    using Privelia.Mobile.Connectors;
    using Privelia.Mobile.GlobalResources;
    using Privelia.Mobile.Model;
    using Privelia.Mobile.Repository;
    using Privelia.Mobile.Services;
    using Xunit;

    public class ServiceTests : IDisposable
    {
        private readonly LocalDatabase database = new LocalDatabase();

        private readonly TestDevice device;

        public ServiceTests()
        {
            this.device = new TestDevice(this.database);
        }

        public void Dispose()
        {
            this.database.Dispose();
        }

        [Fact]
        public async Task ProfilesAreStagedInViewOrderUntilNoneAreLeft()
        {
            var profiles = new ProfileRepository(this.database.UnitOfWork);
            var service = new ProfileService(new ProfileConnector(this.device.ConnectorClient), profiles, new ChatRepository(this.database.UnitOfWork));
            // View orders are added out of order as 3, 1, 2; staging two returns the profiles with
            // 1 and 2, sorted by ViewOrder.
            foreach (var viewOrder in new[] { 3, 1, 2 })
            {
                await profiles.AddEntity(new Profile { ViewOrder = viewOrder });
            }

            var staged = (await service.GetStagedProfiles(2)).Entities.ToList();
            // Replacing the first staged profile stages the one with 3; replacing the second finds
            // none left, answers NoVideosLeftToView and still unstages it, leaving only 3 staged.
            var next = await service.StageNewProfileAndReplaceOldProfile(staged[0].Id);
            var none = await service.StageNewProfileAndReplaceOldProfile(staged[1].Id);

            Assert.Equal(new[] { 1, 2 }, staged.Select(p => p.ViewOrder));
            Assert.Equal(3, next.Entity.ViewOrder);
            Assert.Equal(new[] { 3 }, (await profiles.GetStagedProfileMatches()).Select(p => p.ViewOrder));
            Assert.Equal(ErrorMessages.NoVideosLeftToView, none.ErrorMessage);
            // Unstaging an id that was never staged still succeeds.
            Assert.True((await service.UnstageProfile(Guid.NewGuid())).Succeeded);
        }

        [Fact]
        public async Task CachedTokenLogsInAndLogoutForgetsIt()
        {
            var service = new AccountService(new AccountConnector(this.device.ConnectorClient, null), this.device, this.database.UnitOfWork);

            // With no cached account the token login fails; with a saved token it succeeds and
            // logs the client in.
            Assert.False(service.TryLoginWithToken().Succeeded);

            this.device.SaveAccountDetails(new AccountDetails { UserId = "anna@example.org", AuthenticationToken = "token" });
            Assert.True(service.TryLoginWithToken().Succeeded);
            Assert.True(this.device.ConnectorClient.IsLoggedIn);

            // Logout logs the client out and clears the token but keeps the account details, so
            // the next token login fails.
            service.Logout();
            Assert.False(this.device.ConnectorClient.IsLoggedIn);
            Assert.Null(this.device.GetCurrentAccountDetails().AuthenticationToken);
            Assert.False(service.TryLoginWithToken().Succeeded);
        }

        [Fact]
        public async Task LoginWithoutInternetSaysSo()
        {
            var service = new AccountService(new AccountConnector(this.device.ConnectorClient, null), this.device, this.database.UnitOfWork);
            // The device goes offline before Login, so the response carries the
            // NoInternetConnectivity message instead of reaching the server.
            this.device.GoOffline();

            var response = await service.Login("anna@example.org", "secret");

            Assert.False(response.Succeeded);
            Assert.Equal(ErrorMessages.NoInternetConnectivity, response.ErrorMessage);
        }

        [Fact]
        public async Task SavedLogIsRead()
        {
            // The arguments are formatted into the message, so "Camera {0} not found" with 2 is
            // stored as "Camera 2 not found" at Warning level.
            Logger.Current.Warning("Camera {0} not found", 2);

            await Logger.Current.SaveLog();
            var logs = await new LogService(new LogRepository(this.database.UnitOfWork)).GetLogs();

            Assert.Contains(logs.Entities, l => l.Message == "Camera 2 not found" && l.Level == LogLevel.Warning);
        }

        [Fact]
        public async Task ProfileVideoHasFourScenes()
        {
            var scenes = new VideoScenesRepository(this.database.UnitOfWork);
            // No connector is given, so getting the scenes needs only the repositories here.
            var service = new PersonalProfileService(null, new PersonalProfileRepository(this.database.UnitOfWork), scenes);

            // Asked twice, the service must still answer exactly four scenes at positions 1 to 4,
            // so the second call adds no duplicates.
            await service.GetVideoScenes();
            var response = await service.GetVideoScenes();

            Assert.Equal(new[] { 1, 2, 3, 4 }, response.Entities.Select(s => s.Position));
            Assert.Equal(2, (await scenes.GetVideoSceneOfPosition(2)).Position);
        }
    }
}
