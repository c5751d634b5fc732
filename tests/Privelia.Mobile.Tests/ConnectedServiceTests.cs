namespace Privelia.Mobile.Tests
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Net.Http;
    using System.Text.RegularExpressions;
    using System.Threading;
    using System.Threading.Tasks;
    using Microsoft.AspNet.SignalR.Client;
    using Privelia.Mobile.Connectors;
    using Privelia.Mobile.GlobalResources;
    using Privelia.Mobile.Model;
    using Privelia.Mobile.Repository;
    using Privelia.Mobile.Services;
    using Privelia.Service.Domain.Messages;
    using Privelia.Service.Domain.Model;
    using PriveliaService;
    using Xunit;

    /// <summary>
    /// The app's jobs through its connectors and services, against the service started on a free loopback port.
    /// </summary>
    public class ConnectedServiceTests : IDisposable
    {
        /// <summary>
        /// Bounds every wait on a hub callback or a purchase event, so a callback that never comes
        /// fails the test instead of hanging it.
        /// </summary>
        private static readonly TimeSpan Timeout = TimeSpan.FromSeconds(20);

        /// <summary>
        /// The service writes its output here, and Confirm reads the confirmation links back out of
        /// it.
        /// </summary>
        private readonly StringWriter serviceOutput = new StringWriter();

        private readonly ServiceHost service;

        private readonly string videoFile = Path.GetTempFileName();

        private readonly List<Member> members = new List<Member>();

        public ConnectedServiceTests()
        {
            // Port 0 lets the system pick a free port, so the address is only known from the
            // service's Url. xUnit builds a new instance for each test, so each test gets a
            // service of its own.
            this.service = Program.Start("http://127.0.0.1:0/", this.serviceOutput);
            // The variable is process-wide, so it only holds because the assembly runs tests one
            // at a time.
            Environment.SetEnvironmentVariable("PRIVELIA_SERVICE_URL", this.service.Url);
            File.WriteAllText(this.videoFile, "placeholder video;640;480;3000\n");
        }

        public void Dispose()
        {
            // Members go first, so each client logs out while the service is still running.
            this.members.ForEach(m => m.Dispose());
            this.service.Dispose();
            File.Delete(this.videoFile);
        }

        [Fact]
        public async Task SignUpConfirmAndLogIn()
        {
            var member = this.Add();
            var scenes = new VideoScenesRepository(member.Database.UnitOfWork);

            Assert.True((await member.Accounts.CreateAccount("anna@example.org", "secret", "Anna", "Smit")).Succeeded);
            // A second sign-up with the same address must fail, even with another password.
            Assert.False((await member.Accounts.CreateAccount("anna@example.org", "other", "Anna", "Smit")).Succeeded);
            // Four scenes are made locally before any login, and the count is checked again at the
            // end.
            await scenes.EnsureVideoScenesAtPositions(4);
            // Logging in before confirming fails and reports the account as unverified.
            var unconfirmed = await member.Accounts.Login("anna@example.org", "secret");
            Assert.True((await member.Accounts.ResendAccountConfirmationEmail("anna@example.org")).Succeeded);
            // Confirm follows the latest link printed for the address, which comes after the
            // resend.
            await this.Confirm("anna@example.org");
            var wrongPassword = await member.Accounts.Login("anna@example.org", "wrong");
            var login = await member.Accounts.Login("anna@example.org", "secret");

            Assert.False(unconfirmed.Succeeded);
            Assert.False(unconfirmed.Status.IsAccountVerified);
            Assert.False(wrongPassword.Succeeded);
            Assert.NotEmpty(wrongPassword.ErrorMessage);
            Assert.True(login.Succeeded);
            // A successful login saves its token on the device.
            Assert.Equal(login.AuthenticationToken, member.Device.GetCurrentAccountDetails().AuthenticationToken);
            Assert.Equal(4, (await scenes.GetVideoScenes()).Count);
            Assert.Equal("Anna", (await member.Accounts.GetAccountInformation()).Entity.FirstName);
            Assert.True((await member.Accounts.UploadDiagnostics(this.videoFile, p => { }, new CancellationTokenSource())).Succeeded);
        }

        [Fact]
        public async Task ProfileIsCreatedEditedAndGetsItsVideoAccepted()
        {
            var member = await this.SignUp("Anna");
            var profile = new PersonalProfile { FirstName = "Anna", Gender = Gender.Female, BirthDate = new DateTime(1990, 5, 1) };

            Assert.False((await member.Profile.GetProfileStatus()).Entity.HasProfile);
            Assert.True((await member.Profile.CreateProfile(profile)).Succeeded);
            profile.City = "Utrecht";
            Assert.True((await member.Profile.UpdatePersonalProfile(profile)).Succeeded);
            await this.UploadVideo(member);
            await member.Profile.RenewPersonalProfile();

            var status = (await member.Profile.GetProfileStatus()).Entity;
            var saved = (await member.Profile.GetPersonalProfile()).Entity;
            Assert.True(status.HasProfile && status.HasProfileVideo);
            Assert.Equal(status.ProfileId, saved.Id);
            Assert.Equal("Utrecht", saved.City);
            using (var http = new HttpClient())
            {
                // This is the full video the service serves after four parts of 0 and 2000 each,
                // not the uploaded file, whose last field is 3000.
                Assert.Equal("placeholder video;640;480;8000\n", await http.GetStringAsync(saved.FullVideoUrl));
            }
        }

        [Fact]
        public async Task PaidPurchaseAddsLikesAndIsListed()
        {
            var member = await this.SignUpWithVideo("Anna", Gender.Female);
            var purchases = new StorePurchaseService(member, PaymentTransactionState.Purchased);

            var paid = await purchases.Buy(6);
            // A cancelled purchase of 8 must add nothing, so the purchased likes stay at 6.
            await new StorePurchaseService(member, PaymentTransactionState.Cancelled).Buy(8);

            Assert.Equal(6, paid.Product.Quantity);
            Assert.Equal(6, (await member.Profile.GetProfileStatus()).Entity.PurchasedLikes);
            var items = (await purchases.RenewPurchaseItemsForProfile(member.ProfileId)).Entities;
            Assert.Contains(items, i => i.Quantity == 6 && i.TransactionState == PaymentTransactionState.Purchased);
            // The throw comes from GetProductIdentifier before any result is raised, so 5 has no
            // product while 6 and 8 do.
            Assert.Throws<ArgumentOutOfRangeException>(() => purchases.PurchasePrivelia(5));
        }

        [Fact]
        public async Task MutualLikeIsAMatchUntilOneDislikes()
        {
            var anna = await this.SignUpWithVideo("Anna", Gender.Female);
            var bob = await this.SignUpWithVideo("Bob", Gender.Male);

            // Bob has bought no likes yet, so this like fails. Match then buys 6 for each of them.
            var withoutLikes = await Like(bob, anna);
            var likes = await this.Match(bob, anna);
            var annasChats = (await anna.Chats.GetAvailableChatProfiles()).Entities;
            var status = (await bob.Profile.GetProfileStatus()).Entity;
            // Anna dislikes only after the chat list was read. Afterwards Bob has no chats left.
            Assert.True((await anna.Dating.Dislike(bob.ProfileId, anna.ProfileId)).Succeeded);

            Assert.False(withoutLikes.Succeeded);
            // NotEqual(true) accepts both null and false, because Anna had given no opinion when
            // Bob liked first.
            Assert.NotEqual(true, likes[0].OtherOpinion);
            Assert.True(likes[1].OtherOpinion);
            Assert.Equal("Bob", Assert.Single(annasChats).FirstName);
            // Only Bob's successful like counts as used, not the one refused for lack of likes.
            Assert.Equal(1, status.UsedLikes);
            Assert.Empty((await bob.Chats.GetAvailableChatProfiles()).Entities);
        }

        [Fact]
        public async Task ChatMessagesGoThroughTheHubBetweenMatches()
        {
            var anna = await this.SignUpWithVideo("Anna", Gender.Female);
            var bob = await this.SignUpWithVideo("Bob", Gender.Male);
            await this.Match(anna, bob);
            // Checked at the end through Bob's IsProfileOnline.
            await anna.Accounts.UpdateIsLoggedIn(new UpdateIsLoggedInRequest { IsLoggedIn = true });
            var annasHub = await anna.Chats.GetChatProxy();
            var bobsHub = await bob.Chats.GetChatProxy();
            var sent = new TaskCompletionSource<EntityResponse<ChatMessageDto>>();
            var received = new TaskCompletionSource<ChatMessageDto>();
            var refused = new TaskCompletionSource<string>();
            // Handlers are attached before registering and sending, so no callback can be missed.
            // TrySetResult keeps only the first one.
            annasHub.On<EntityResponse<ChatMessageDto>>("messageSend", r => sent.TrySetResult(r));
            annasHub.On<string>("errorMessage", e => refused.TrySetResult(e));
            bobsHub.On<ChatMessageDto>("receiveMessage", m => received.TrySetResult(m));
            await annasHub.Invoke("registerConnectionToProfile", anna.ProfileId);
            await bobsHub.Invoke("registerConnectionToProfile", bob.ProfileId);

            await annasHub.Invoke("sendMessage", anna.ProfileId, bob.ProfileId, "Hello Bob");
            // A message to an unknown profile id is refused with an errorMessage to Anna, not
            // delivered.
            await annasHub.Invoke("sendMessage", anna.ProfileId, Guid.NewGuid(), "Hello stranger");
            var message = await received.Task.WaitAsync(Timeout);
            // The received message is turned into a Chat the way the app stores an incoming
            // message.
            var chat = new Chat { Id = message.Id, DateTime = message.Sent, Message = message.Message, SenderProfileId = message.SenderProfileId, ReceiverProfileId = message.ReceiverProfileId };

            Assert.Equal(message.Id, (await sent.Task.WaitAsync(Timeout)).Entity.Id);
            Assert.NotEmpty(await refused.Task.WaitAsync(Timeout));
            Assert.Equal("Anna", (await bob.Chats.UpdateProfileWithLatestReceivedChat(chat, false)).Entity.FirstName);
            Assert.True(Assert.Single((await bob.Chats.GetChatsForProfile(anna.ProfileId)).Entities).Received);
            Assert.Equal("Hello Bob", Assert.Single((await bob.Chats.GetAvailableChatProfiles()).Entities).LastMessage);
            // For Anna the last message is one she sent, not one she received.
            Assert.False(Assert.Single((await anna.Chats.GetAvailableChatProfiles()).Entities).LastMessageReceived);
            Assert.True((await bob.Chats.IsProfileOnline(anna.ProfileId)).Online);
        }

        [Fact]
        public async Task NotificationsAreListedNewestFirst()
        {
            var anna = await this.SignUpWithVideo("Anna", Gender.Female);
            var notifications = new NotificationService(new NotificationConnector(anna.Client), new NotificationRepository(anna.Database.UnitOfWork));

            var first = Assert.Single((await notifications.GetNotifications(new GetNotificationsRequest())).Entities);
            await this.Match(anna, await this.SignUpWithVideo("Bob", Gender.Male));
            var refreshed = (await notifications.GetNotifications(new GetNotificationsRequest())).Entities;

            // Newest first: the match notification comes before the one Anna already had after
            // signing up.
            Assert.Equal(new[] { "New match", first.Title }, refreshed.Select(n => n.Title));
            Assert.Equal(first.Message, (await notifications.GetNotification(first.Id)).Entity.Message);
            Assert.True(notifications.UpdateNotificationsRead(first).Succeeded);
            // The unread count changes after the call returns. This polls up to 100 × 50 ms, about
            // 5 s.
            for (var i = 0; i < 100 && (await anna.Profile.GetProfileStatus()).Entity.UnreadNotifications != 1; i++)
            {
                await Task.Delay(50);
            }

            // Two notifications with one read leaves 1 unread.
            Assert.Equal(1, (await anna.Profile.GetProfileStatus()).Entity.UnreadNotifications);
        }

        [Fact]
        public async Task RefusedAndOfflineCallsAreReported()
        {
            var member = this.Add();
            var unauthorized = 0;
            member.Client.OnUnauthorizedException += () => unauthorized++;
            // The service does not know this token, so the call is refused as unauthorized.
            member.Client.LoginWithToken("someone", "expired-token");

            var refused = await member.Profile.GetProfileStatus();
            // Every call after this stops on connectivity before reaching the service. That
            // includes the hub proxy, which then comes back null.
            member.Device.GoOffline();

            Assert.Equal(ErrorMessages.Something_went_wrong, refused.ErrorMessage);
            // The unauthorized handler is raised exactly once for the refused call.
            Assert.Equal(1, unauthorized);
            Assert.Equal(ErrorMessages.NoInternetConnectivity, (await member.Profile.GetProfileStatus()).ErrorMessage);
            Assert.Equal(ErrorMessages.NoInternetConnectivity, (await member.Accounts.UploadDiagnostics(this.videoFile, p => { }, new CancellationTokenSource())).ErrorMessage);
            Assert.Null(await member.Chats.GetChatProxy());
        }

        [Fact]
        public async Task ProgressStopsWhenAnUploadFails()
        {
            var member = this.Add();
            // The unknown token makes both uploads fail.
            member.Client.LoginWithToken("someone", "expired-token");
            var progress = 0;
            // Interlocked, because progress may be reported from other threads.
            Action<double> count = p => Interlocked.Increment(ref progress);

            var diagnostics = await member.Accounts.UploadDiagnostics(this.videoFile, count, new CancellationTokenSource());
            var video = await member.Profile.UploadVideo(this.videoFile, 640, 480, "video/mp4", count);
            await Task.Delay(200);
            // The count is sampled after 200 ms and must not grow over the next 300 ms: a failed
            // upload leaves no progress reporting behind.
            var calls = Volatile.Read(ref progress);
            await Task.Delay(300);

            Assert.False(diagnostics.Succeeded);
            Assert.False(video.Succeeded);
            Assert.Equal(calls, Volatile.Read(ref progress));
        }

        /// <summary>
        /// Shows the member the matching profiles and likes the first, which must be the other's.
        /// </summary>
        private static async Task<AddOpinionResponse> Like(Member member, Member other)
        {
            // Videos must be in the repository before profiles can be staged.
            Assert.True((await member.Dating.EnsureVideosInRepository()).Succeeded);
            // With a limit of 1 exactly one profile is staged. Each test runs its own service, so
            // it can only be the other member's.
            var shown = Assert.Single((await member.Dating.GetStagedProfiles(1)).Entities);
            Assert.Equal(other.ProfileId, shown.Id);
            return await member.Dating.Like(shown.Id, member.ProfileId);
        }

        private Member Add()
        {
            var member = new Member();
            this.members.Add(member);
            return member;
        }

        /// <summary>
        /// Opens the confirmation link the service printed last for the e-mail address.
        /// </summary>
        private async Task Confirm(string emailAddress)
        {
            string output;
            lock (this.serviceOutput)
            {
                output = this.serviceOutput.ToString();
            }

            // Escape keeps the dots in the address literal. Last() throws if no link was printed,
            // and group 1 runs up to the first whitespace.
            var link = Regex.Matches(output, "Confirm " + Regex.Escape(emailAddress) + ": (\\S+)").Last().Groups[1].Value;
            using (var http = new HttpClient())
            {
                (await http.GetAsync(link)).EnsureSuccessStatusCode();
            }
        }

        private async Task<Member> SignUp(string firstName)
        {
            var member = this.Add();
            var emailAddress = firstName.ToLowerInvariant() + "@example.org";
            Assert.True((await member.Accounts.CreateAccount(emailAddress, "secret", firstName, "Smit")).Succeeded);
            await this.Confirm(emailAddress);
            Assert.True((await member.Accounts.Login(emailAddress, "secret")).Succeeded);
            return member;
        }

        private async Task<Member> SignUpWithVideo(string firstName, Gender gender)
        {
            var member = await this.SignUp(firstName);
            Assert.True((await member.Profile.CreateProfile(new PersonalProfile { FirstName = firstName, Gender = gender, BirthDate = new DateTime(1990, 5, 1) })).Succeeded);
            // Value throws if the service reports no profile id. The profile was created just
            // before.
            member.ProfileId = (await member.Profile.GetProfileStatus()).Entity.ProfileId.Value;
            await this.UploadVideo(member);
            return member;
        }

        /// <summary>
        /// Uploads the four scenes of the profile video as the app does; the video is accepted once the last part arrived.
        /// </summary>
        private async Task UploadVideo(Member member)
        {
            // VideoCount 4 must agree with the part count 4 passed to each upload and with the
            // loop bound.
            var upload = await member.Profile.RequestVideoPartsUpload(new VideoPartsUploadRequest { VideoCount = 4 });
            for (var position = 1; position <= 4; position++)
            {
                // The video must not be accepted before the last part, not even after the third.
                Assert.False((await member.Profile.GetProfileStatus()).Entity.IsProfileVideoAccepted);
                Assert.True((await member.Profile.UploadVideoPart(upload.VideoPartsUploadId, 4, this.videoFile, position, 640, 480, 0, 2000, "video/mp4", p => { })).Succeeded);
            }

            Assert.True((await member.Profile.GetProfileStatus()).Entity.IsProfileVideoAccepted);
        }

        /// <summary>
        /// Each buys likes and likes the other: the first like waits, the second is the match.
        /// </summary>
        private async Task<AddOpinionResponse[]> Match(Member first, Member second)
        {
            var likes = new List<AddOpinionResponse>();
            // First likes second, then second likes first. Each buys 6 likes before liking, since
            // a like without bought likes fails.
            foreach (var pair in new[] { new[] { first, second }, new[] { second, first } })
            {
                await new StorePurchaseService(pair[0], PaymentTransactionState.Purchased).Buy(6);
                likes.Add(await Like(pair[0], pair[1]));
                Assert.True(likes.Last().Succeeded);
            }

            return likes.ToArray();
        }

        /// <summary>
        /// The purchase service over a store that answers each purchase at once with the given state.
        /// </summary>
        private sealed class StorePurchaseService : PurchaseService
        {
            private readonly PaymentTransactionState state;

            public StorePurchaseService(Member member, PaymentTransactionState state)
                : base(new PurchaseItemConnector(member.Client), new PurchaseItemRepository(member.Database.UnitOfWork))
            {
                this.state = state;
            }

            /// <summary>
            /// Buys the amount of likes and waits for the purchase result the app is told.
            /// </summary>
            public Task<PurchaseResult> Buy(int quantity)
            {
                var result = new TaskCompletionSource<PurchaseResult>();
                // The handler must be attached before PurchasePrivelia, because the override
                // raises the result synchronously. Handlers are never removed, and later results
                // on completed sources are ignored by TrySetResult.
                this.PurchaseResultEvent += r => result.TrySetResult(r);
                this.PurchasePrivelia(quantity);
                return result.Task.WaitAsync(Timeout);
            }

            public override void PurchasePrivelia(int quantity)
            {
                // The result is raised at once on the calling thread, with a fresh transaction id
                // each time.
                this.OnPurchaseResult(new PurchaseResult
                {
                    Product = new Product { ProductIdentifier = this.GetProductIdentifier(quantity), Quantity = quantity },
                    TransactionIdentifier = Guid.NewGuid().ToString("N"),
                    TransactionDate = DateTime.UtcNow,
                    TransactionState = this.state
                });
            }

            /// <summary>
            /// Nothing is ever left unconsumed, so there is nothing to check.
            /// </summary>
            public override void CheckForUnConsumedPurchases()
            {
            }
        }
    }
}
