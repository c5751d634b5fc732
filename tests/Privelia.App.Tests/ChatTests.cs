namespace Privelia.App.Tests
{
    using System;
    using System.Linq;
    using System.Threading.Tasks;
    using Microsoft.AspNet.SignalR.Client;
    using Privelia.Mobile;
    using Privelia.Mobile.Forms.Controls;
    using Privelia.Mobile.Forms.Pages;
    using Privelia.Mobile.Forms.Pages.Chat;
    using Privelia.Mobile.Forms.ViewModels;
    using Privelia.Mobile.Forms.ViewModels.Chat;
    using Privelia.Mobile.Forms.ViewModels.Dating;
    using Privelia.Mobile.Services.Contracts;
    using Privelia.Service.Domain.Messages;
    using Privelia.Service.Domain.Model;
    using Xamarin.Forms;
    using XLabs.Ioc;
    using XLabs.Platform.Device;
    using XLabs.Platform.Services;
    using Xunit;

    /// <summary>
    /// The chat overview and the conversation, and push registration.
    /// </summary>
    public class ChatTests
    {
        [Fact]
        public async Task OverviewShowsMatchesWithTheirLastMessageAndTakesNewOnesLive()
        {
            using (var app = new AppSession())
            {
                var anna = await app.AddUser("Anna", Gender.Female);
                var bob = await app.AddUser("Bob", Gender.Male);
                var carl = await app.AddUser("Carl", Gender.Male);
                await app.Match(anna, bob);
                await app.Match(anna, carl);
                // Carl writes before Anna logs in, so his message can only reach the overview
                // through loading.
                await (await app.OpenHub(carl)).Invoke("sendMessage", carl.ProfileId, anna.ProfileId, "Hi Anna");
                // Bob's hub is opened before login so his later messages arrive live.
                var bobsHub = await app.OpenHub(bob);

                var tabs = app.LogIn(anna);
                UiThread.Invoke(() => ((TapGestureRecognizer)tabs.FindByName("tapChat")).SendTapped(null));
                var overview = app.WaitFor(() => tabs.BindingContext as ChatOverviewViewModel);
                app.WaitFor(() => overview.ChatProfiles.Count == 2);
                // The snapshot is taken before any live message: Carl with his message, then Bob
                // with an empty last message.
                var shown = UiThread.Invoke(() => overview.ChatProfiles.Select(p => p.CurrentChatProfile.FirstName + ": " + p.CurrentChatProfile.LastMessage).ToList());
                await bobsHub.Invoke("sendMessage", bob.ProfileId, anna.ProfileId, "Hello from Bob");
                // A live message is expected to move Bob's item to the top.
                var first = app.WaitFor(() => overview.ChatProfiles[0].CurrentChatProfile.LastMessage == "Hello from Bob" ? overview.ChatProfiles[0] : null);
                await bobsHub.Invoke("sendMessage", bob.ProfileId, anna.ProfileId, "Still there?");
                app.WaitFor(() => first.CurrentChatProfile.LastMessage == "Still there?");
                // Gives the overview time to re-sort or replace items. Assert.Same then shows the
                // item was updated in place.
                await Task.Delay(500);
                var stillFirst = UiThread.Invoke(() => overview.ChatProfiles[0]);
                var badge = UiThread.Invoke(() => app.FindIn<RoundedLabel>(tabs).Text);

                var list = app.FindIn<ListView>(tabs, "list");
                // Bob now leads, so row 1 is Carl; the report checked below is about Carl.
                UiThread.Invoke(() => list.NotifyRowTapped(1));
                var profile = app.WaitForPage<ProfilePage>();
                var profileModel = (ProfileViewModel)profile.BindingContext;
                app.TapIn(profile, profileModel.RightButtonCommand);
                UiThread.Invoke(() => app.FindIn<Editor>(profile, "Editor").Text = "Rude");
                UiThread.Invoke(() => app.FindIn<Button>(profile, "SendButton").SendClicked());
                // The service prints each report; the test waits until the line appears.
                app.WaitFor(() => app.ServiceOutput.ToString().Contains("Report from anna@example.org about profile " + carl.ProfileId + ": Rude"));
                app.TapIn(profile, profileModel.LeftButtonCommand);
                app.WaitForPage<MainTabPage>();
                // Disliking Carl needs the alert confirmed before his row goes.
                app.TapIn(list.Cells.ElementAt(1), overview.ChatProfiles[1].DislikedChatOverviewCommand);
                app.Answer("OK");
                app.WaitFor(() => overview.ChatProfiles.Count == 1);

                Assert.Equal(new[] { "Carl: Hi Anna", "Bob: " }, shown);
                Assert.True(first.CurrentChatProfile.UnreadMessages);
                Assert.Same(first, stillFirst);
                Assert.NotEqual("0", badge);
                Assert.Equal("Bob", overview.ChatProfiles[0].CurrentChatProfile.FirstName);
                // The service side agrees: only one profile is left to chat with.
                Assert.Single((await app.Call("chat/availableprofiles", null, anna.Token))["Entities"]);
                app.CloseHubs();
            }
        }

        [Fact]
        public async Task ConversationLoadsSendsAndReceivesThroughTheHub()
        {
            using (var app = new AppSession())
            {
                var anna = await app.AddUser("Anna", Gender.Female);
                var bob = await app.AddUser("Bob", Gender.Male);
                await app.Match(anna, bob);
                await app.Call("accounts/updateisloggedin", new UpdateIsLoggedInRequest { IsLoggedIn = true }, bob.Token);
                // The service's state is shared with its request threads, so it is changed only
                // under its lock.
                lock (app.Service.State)
                {
                    app.Service.State.FindByEmail(bob.Email).LastLoginDate = DateTime.UtcNow.AddMinutes(-2);
                }

                var bobsHub = await app.OpenHub(bob);
                var received = new TaskCompletionSource<ChatMessageDto>();
                // TrySetResult lets later messages pass without throwing; only the first one
                // counts.
                bobsHub.On<ChatMessageDto>("receiveMessage", m => received.TrySetResult(m));
                await bobsHub.Invoke("sendMessage", bob.ProfileId, anna.ProfileId, "Hi Anna");

                var tabs = app.LogIn(anna);
                UiThread.Invoke(() => ((TapGestureRecognizer)tabs.FindByName("tapChat")).SendTapped(null));
                var overview = app.WaitFor(() => tabs.BindingContext as ChatOverviewViewModel);
                var list = app.FindIn<ListView>(tabs, "list");
                app.WaitFor(() => overview.ChatProfiles.Count == 1);
                app.TapIn(list, overview.ChatProfiles[0].OpenChatScreenCommand);
                var chat = (ChatViewModel)app.WaitForPage<ChatPage>().BindingContext;
                var loaded = app.WaitFor(() => chat.Chats?.SingleOrDefault());
                app.TapIn(app.ShownPage, chat.OpenProfileViewCommand);
                var profile = (ProfileViewModel)app.WaitForPage<ProfilePage>().BindingContext;
                app.TapIn(app.ShownPage, profile.LeftButtonCommand);
                app.WaitForPage<ChatPage>();
                app.Type("MessageEditor", "Hello Bob");
                app.Tap("SendButton");
                // WaitAsync bounds the wait to 20 seconds instead of hanging the run.
                var sent = await received.Task.WaitAsync(TimeSpan.FromSeconds(20));
                // The app's copy must carry the id the service gave the message Bob received.
                app.WaitFor(() => chat.Chats.Any(c => c.Id == sent.Id));
                // Read from Bob's side before he sends again, so it shows Anna's message as the
                // last one.
                var bobsOverview = (await app.Call("chat/availableprofiles", null, bob.Token))["Entities"][0];
                await bobsHub.Invoke("sendMessage", bob.ProfileId, anna.ProfileId, "How are you?");
                app.WaitFor(() => chat.Chats.Last().Message == "How are you?");
                app.WaitFor(() => app.Find<Label>("ProfileStatus").Text == "Online");
                app.Tap("BackButton");
                app.WaitForPage<MainTabPage>();
                app.WaitFor(() => overview.ChatProfiles.Single().CurrentChatProfile.LastMessage == "How are you?");

                Assert.Equal("Hi Anna", loaded.Message);
                Assert.True(loaded.Received);
                Assert.Equal("Hello Bob", sent.Message);
                Assert.Equal("Hello Bob", (string)bobsOverview["LastMessage"]);
                Assert.True(chat.Chats.Last().Received);
                Assert.Equal(bob.ProfileId, profile.Profile.Id);
                app.CloseHubs();
            }
        }

        [Fact]
        public async Task UnreadMessagesAreCountedAndConversationsMergedById()
        {
            using (var app = new AppSession())
            {
                var anna = await app.AddUser("Anna", Gender.Female);
                var bob = await app.AddUser("Bob", Gender.Male);
                await app.Match(anna, bob);
                var bobsHub = await app.OpenHub(bob);
                await bobsHub.Invoke("sendMessage", bob.ProfileId, anna.ProfileId, "One");

                var tabs = app.LogIn(anna);
                var badge = app.FindIn<RoundedLabel>(tabs);
                // The one unread message is counted before any chat is opened.
                app.WaitFor(() => badge.Text == "1");
                UiThread.Invoke(() => ((TapGestureRecognizer)tabs.FindByName("tapChat")).SendTapped(null));
                var overview = app.WaitFor(() => tabs.BindingContext as ChatOverviewViewModel);
                var bobsItem = app.WaitFor(() => overview.ChatProfiles.SingleOrDefault());
                // Read before opening the chat, which clears the flag.
                var unreadInOverview = bobsItem.CurrentChatProfile.UnreadMessages;
                var list = app.FindIn<ListView>(tabs, "list");
                app.TapIn(list, bobsItem.OpenChatScreenCommand);
                var chat = (ChatViewModel)app.WaitForPage<ChatPage>().BindingContext;
                app.WaitFor(() => chat.Chats?.Count == 1);
                app.Type("MessageEditor", "Two");
                app.Tap("SendButton");
                // An empty Id means the message is not yet confirmed, so the wait is for a real
                // id.
                app.WaitFor(() => chat.Chats.Any(c => c.Message == "Two" && c.Id != Guid.Empty));
                app.Tap("BackButton");
                // The overview replaces Bob's item with a new object, so the wait is for an item
                // other than the old one.
                app.WaitFor(() => overview.ChatProfiles.SingleOrDefault(p => p != bobsItem)?.CurrentChatProfile.LastMessage == "Two");
                await bobsHub.Invoke("sendMessage", bob.ProfileId, anna.ProfileId, "Three");
                app.WaitFor(() => badge.Text == "1" && overview.ChatProfiles[0].CurrentChatProfile.UnreadMessages);
                app.TapIn(list, overview.ChatProfiles[0].OpenChatScreenCommand);
                chat = (ChatViewModel)app.WaitForPage<ChatPage>().BindingContext;
                // Messages from loading and from the hub must merge to exactly three, in order.
                app.WaitFor(() => chat.Chats?.Count >= 3);

                Assert.True(unreadInOverview);
                Assert.Equal(new[] { "One", "Two", "Three" }, chat.Chats.Select(c => c.Message));
                Assert.Equal(new[] { true, false, true }, chat.Chats.Select(c => c.Received));
                Assert.False(chat.ChatProfile.UnreadMessages);
                Assert.Equal("0", badge.Text);
                app.CloseHubs();
            }
        }

        [Fact]
        public async Task UnsentMessageWaitsForTheNetworkAndHubErrorsAreShown()
        {
            using (var app = new AppSession())
            {
                var anna = await app.AddUser("Anna", Gender.Female);
                var bob = await app.AddUser("Bob", Gender.Male);
                await app.Match(anna, bob);
                var bobsHub = await app.OpenHub(bob);
                var received = new TaskCompletionSource<ChatMessageDto>();
                bobsHub.On<ChatMessageDto>("receiveMessage", m => received.TrySetResult(m));
                // The network status is set by hand to drive the offline path.
                var network = (Network)AndroidDevice.CurrentDevice.Network;

                var tabs = app.LogIn(anna);
                UiThread.Invoke(() => ((TapGestureRecognizer)tabs.FindByName("tapChat")).SendTapped(null));
                var overview = app.WaitFor(() => tabs.BindingContext as ChatOverviewViewModel);
                var list = app.FindIn<ListView>(tabs, "list");
                var bobsItem = app.WaitFor(() => overview.ChatProfiles.SingleOrDefault());
                // Set before opening the chat, so loading fails and shows an alert.
                network.Status = NetworkStatus.NotReachable;
                app.TapIn(list, bobsItem.OpenChatScreenCommand);
                var chat = (ChatViewModel)app.WaitForPage<ChatPage>().BindingContext;
                var send = app.Find<Button>("SendButton");
                var loadError = app.Answer("OK");
                app.Type("MessageEditor", "Later");
                app.Tap("SendButton");
                // Read after tapping Send while offline; the button is expected to be disabled.
                var offline = UiThread.Invoke(() => send.IsEnabled);
                network.Status = NetworkStatus.ReachableViaWiFiNetwork;
                app.Tap("SendButton");
                var later = await received.Task.WaitAsync(TimeSpan.FromSeconds(20));
                app.WaitFor(() => chat.Chats?.Any(c => c.Id == later.Id) == true);
                app.Tap("BackButton");
                app.TapIn(list, app.WaitFor(() => overview.ChatProfiles.SingleOrDefault(p => p != bobsItem)).OpenChatScreenCommand);
                // A new chat model is expected after reopening, so the old one is skipped.
                chat = (ChatViewModel)app.WaitFor(() => app.ShownPage.BindingContext != chat ? app.ShownPage.BindingContext as ChatViewModel : null);
                app.WaitFor(() => chat.Chats);
                // Bob's dislike ends the match, so Anna's next message must be refused.
                await app.Call("profiles/addopinion", new AddOpinionRequest { ProfileId = anna.ProfileId, Like = false }, bob.Token);
                app.Type("MessageEditor", "Still there?");
                app.Tap("SendButton");
                var error = app.Answer("OK");
                // Leaves time for a late message or a second alert to show before the checks.
                await Task.Delay(500);

                Assert.Equal("There is no internet connection.", loadError);
                Assert.False(offline);
                Assert.Equal("Later", later.Message);
                Assert.Equal("This profile is not one of your matches.", error);
                Assert.DoesNotContain(UiThread.Invoke(() => chat.Chats.ToList()), c => c.Message == "Still there?");
                Assert.Null(Alert.Current);
                app.CloseHubs();
            }
        }

        [Fact]
        public async Task PushRegistrationFollowsLoginAndProfileSave()
        {
            using (var app = new AppSession())
            {
                var anna = await app.AddUser("Anna", Gender.Female);

                var tabs = app.LogIn(anna);
                UiThread.Invoke(() => ((TapGestureRecognizer)tabs.FindByName("tapMenu")).SendTapped(null));
                app.TapRow(app.FindIn<ListView>(tabs, "MenuList"), "Profile");
                // Waits for the page that replaces the tabs, then uses its own menu.
                app.TapRow(app.FindIn<ListView>(app.WaitFor(() => app.ShownPage == tabs ? null : app.ShownPage), "MenuList"), "Edit profile");
                app.WaitForPage<PersonalProfilePage>();
                // Saving before the profile has loaded would save an empty profile.
                app.WaitFor(() => app.Find<Button>("SaveButton").IsEnabled && ((PersonalProfileViewModel)app.ShownPage.BindingContext).SelectedProfile?.FirstName != null);
                app.Tap("SaveButton");
                app.Answer("OK");
                // Writes the log out so GetLogs sees the latest entries.
                await Logger.Current.SaveLog();
                var logs = (await Resolver.Resolve<ILogService>().GetLogs()).Entities.Select(l => l.Message);

                // One registration follows the login and one the profile save.
                Assert.Equal(2, logs.Count(m => m == "Registered for push notifications of profile " + anna.ProfileId));
            }
        }
    }
}
