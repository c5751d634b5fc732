/*
 * Drives the dating screens of the running app through AppSession: each test creates daters on the
 * service, starts dating as one of them, then acts on the mosaic tiles, the profile details, the
 * like tap or the report popup. Results are checked in the UI, mostly through WaitFor since the UI
 * changes on its own thread, and on the service, through Call or the lines the service writes to
 * its output. Service-side steps such as buying likes or adding an opinion with another dater's
 * token are placed before or between the UI steps, and that order decides what the app sees.
 */
namespace Privelia.App.Tests
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;
    using Privelia.Mobile.Forms;
    using Privelia.Mobile.Forms.Controls;
    using Privelia.Mobile.Forms.Controls.Dating;
    using Privelia.Mobile.Forms.Controls.Players;
    using Privelia.Mobile.Forms.Pages;
    using Privelia.Mobile.Forms.Pages.Chat;
    using Privelia.Mobile.Forms.ViewModels;
    using Privelia.Mobile.Forms.ViewModels.Chat;
    using Privelia.Service.Domain.Model;
    using Xamarin.Forms;
    using Xunit;

    /// <summary>
    /// The dating mosaic, profile details, like and match, swipe away, report.
    /// </summary>
    public class DatingTests
    {
        [Fact]
        public async Task MosaicShowsTheMatchingProfilesWithAcceptedVideos()
        {
            using (var app = new AppSession())
            {
                await app.CreateDater("Adam", Gender.Male);
                await app.CreateDater("Bea", Gender.Female);
                await app.CreateDater("Cleo", Gender.Female);
                await app.CreateDater("Dirk", Gender.Male);
                // Eva gets no video (withVideo: false) and Dirk has the viewer's gender, so
                // neither may show among the tiles.
                await app.CreateDater("Eva", Gender.Female, withVideo: false);

                var dating = app.StartDating("Adam");

                // The lambda yields null until exactly two tiles show, so the list compared is one
                // read at two tiles; with Adam viewing, only Bea and Cleo qualify.
                Assert.Equal(new[] { "Bea", "Cleo" }, app.WaitFor(() => app.TileNames().Length == 2 ? app.TileNames() : null));
                // Both tile players must reach Playing, not just be created.
                app.WaitFor(() => dating.Video1.Status == VideoStatus.Playing && dating.Video2.Status == VideoStatus.Playing);
            }
        }

        [Fact]
        public async Task TileOpensTheProfileDetailsAndTheTopBarClosesThem()
        {
            using (var app = new AppSession())
            {
                var errors = new List<Exception>();
                // Exceptions raised on the UI thread are collected here, and the Assert.Empty
                // below fails the test if opening or closing the details threw any.
                UiThread.UnhandledException += errors.Add;
                try
                {
                    await app.CreateDater("Adam", Gender.Male);
                    await app.CreateDater("Bea", Gender.Female);
                    var dating = app.StartDating("Adam");

                    app.OpenDetails("Bea");
                    // WaitFor hands back the selected profile's video once it is set, and its
                    // FirstName must be the tapped dater.
                    Assert.Equal("Bea", app.WaitFor(() => dating.SelectedProfile.CurrentVideo).FirstName);
                    app.FindShown<ProfileInfo>();
                    var player = app.FindShown<VideoProfilePlayer>();
                    // Progress above 0.1 shows the details player is actually advancing.
                    app.WaitFor(() => player.Progress > 0.1);

                    // The image named backwhite.png closes the details; afterwards the selected
                    // video must be null and the mosaic visible again.
                    app.TapImage("backwhite.png");
                    app.WaitFor(() => dating.SelectedProfile.CurrentVideo == null && dating.Video1.MosaicVisible);
                    // The tile must still be there and its player must resume.
                    app.FindTile("Bea");
                    app.WaitFor(() => dating.Video1.Status == VideoStatus.Playing);
                    Assert.Empty(errors);
                }
                finally
                {
                    // UiThread is static, so the handler is removed in finally, even after a
                    // failed assert, to keep this test's list from collecting a later test's
                    // errors.
                    UiThread.UnhandledException -= errors.Add;
                }
            }
        }

        [Fact]
        public async Task LikeWithoutLikesOffersThePurchasePage()
        {
            using (var app = new AppSession())
            {
                await app.CreateDater("Adam", Gender.Male);
                await app.CreateDater("Bea", Gender.Female);
                app.StartDating("Adam");
                app.OpenDetails("Bea");

                // Tapping the profile info is the like action; without bought likes it raises a
                // question whose text is checked, and Yes must lead to the purchase page.
                app.TapOn(app.FindShown<ProfileInfo>());
                Assert.Equal("You have no likes left. Do you want to buy more?", app.AnswerOwn("Yes"));

                app.WaitForPage<PurchaseItemsPage>();
            }
        }

        [Fact]
        public async Task LikingBackIsAMatchThatOpensTheChat()
        {
            using (var app = new AppSession())
            {
                var adam = await app.CreateDater("Adam", Gender.Male);
                var bea = await app.CreateDater("Bea", Gender.Female);
                // Both daters get one like so that neither like is refused for want of likes.
                await app.BuyLikes(adam, 1);
                await app.BuyLikes(bea, 1);
                // The viewer's profile id comes from the Entity of profilestatus called with the
                // viewer's token; Bea then likes that id on the service, so the viewer's like in
                // the UI completes a match.
                var adamId = (string)(await app.Call("profiles/profilestatus", null, adam))["Entity"]["ProfileId"];
                await app.Call("profiles/addopinion", new { ProfileId = adamId, Like = true }, bea);
                app.StartDating("Adam");
                app.OpenDetails("Bea");

                app.TapOn(app.FindShown<ProfileInfo>());

                var chat = app.WaitForPage<ChatPage>();
                Assert.Equal("Bea", app.WaitFor(() => ((ChatViewModel)chat.BindingContext).ChatProfile?.FirstName));
                // With the only other dater matched, the dating side has nothing left and says so.
                Assert.Equal("There are no videos left to view.", app.Answer("OK"));
                // The pause gives any further alert time to appear; the assert then checks that
                // none did.
                Thread.Sleep(500);
                Assert.Null(Alert.Current?.Message);
            }
        }

        [Fact]
        public async Task SwipeDislikesTheProfileAndTheTileShowsTheNextOne()
        {
            using (var app = new AppSession())
            {
                var adam = await app.CreateDater("Adam", Gender.Male);
                // Seven candidates: after Bea is swiped away, the tiles asserted below hold the
                // other six, with Hanna, the last created, as the refill of the emptied tile.
                foreach (var name in new[] { "Bea", "Cleo", "Dana", "Eva", "Fay", "Gina", "Hanna" })
                {
                    await app.CreateDater(name, Gender.Female);
                }

                app.StartDating("Adam");
                var tile = app.FindTile("Bea");

                // OnSwipe runs on the UI thread; a right swipe must leave the tile on the same
                // profile, while the left swipe below dislikes it.
                UiThread.Invoke(() => tile.OnSwipe(SwipeGestureDirection.Right));
                Assert.Equal("Bea", tile.CurrentVideo.FirstName);

                UiThread.Invoke(() => tile.OnSwipe(SwipeGestureDirection.Left));

                app.WaitFor(() => tile.CurrentVideo.FirstName == "Hanna");
                Assert.Equal(new[] { "Cleo", "Dana", "Eva", "Fay", "Gina", "Hanna" }, app.TileNames());

                app.LeaveAndReturn();
                // After leaving the dating page and coming back, the viewer's matches on the
                // service must no longer list Bea, which shows the dislike reached the service.
                await app.WaitForAnswer("profiles/matches", adam, matches => !matches["Entities"].Any(p => (string)p["FirstName"] == "Bea"));
            }
        }

        [Fact]
        public async Task ReportReachesTheService()
        {
            using (var app = new AppSession())
            {
                await app.CreateDater("Adam", Gender.Male);
                await app.CreateDater("Bea", Gender.Female);
                var dating = app.StartDating("Adam");
                app.OpenDetails("Bea");

                // The more.png image opens the report popup.
                app.TapImage("more.png");
                var popup = app.FindShown<ReportPopup>();
                // The editor text and the click go through one UI-thread call, so the message is
                // set before SendClicked sends it.
                UiThread.Invoke(() =>
                {
                    ((Editor)popup.FindByName("Editor")).Text = "Offensive words in the video";
                    ((Button)popup.FindByName("SendButton")).SendClicked();
                });

                app.WaitFor(() => !popup.IsVisible);
                // The service writes the report to its output; the expected line is built from the
                // reporting account, the selected video's Id and the typed message.
                Assert.Contains("Report from adam@example.com about profile " + dating.SelectedProfile.CurrentVideo.Id + ": Offensive words in the video", app.ServiceOutput.ToString());
            }
        }

        [Fact]
        public async Task UsedTilesAreRefilledFromTheServiceWhenTheMosaicOpensAgain()
        {
            using (var app = new AppSession())
            {
                await app.CreateDater("Adam", Gender.Male);
                await app.CreateDater("Bea", Gender.Female);
                app.StartDating("Adam");
                var tile = app.FindTile("Bea");

                // AllowedSwipeDirection makes the swipe take the tile away whichever direction
                // that is; with Bea the only candidate, the mosaic then has nothing left to show.
                UiThread.Invoke(() => tile.OnSwipe(tile.AllowedSwipeDirection));
                Assert.Equal("There are no videos left to view.", app.AnswerOwn("OK"));
                Assert.Empty(app.TileNames());

                // Cleo is created only after the mosaic emptied; switching to the Chat tab and
                // back to Dating must then bring her tile.
                await app.CreateDater("Cleo", Gender.Female);
                app.TapOn(app.FindShown<Label>(l => l.Text == "Chat"));
                app.TapOn(app.FindShown<Label>(l => l.Text == "Dating"));
                app.FindTile("Cleo");
            }
        }

        [Fact]
        public async Task LikesCountAgainstThePurchasedLikes()
        {
            using (var app = new AppSession())
            {
                var adam = await app.CreateDater("Adam", Gender.Male);
                await app.CreateDater("Bea", Gender.Female);
                await app.CreateDater("Cleo", Gender.Female);
                // One bought like: the first like uses it, the second must meet the purchase
                // question.
                await app.BuyLikes(adam, 1);
                var dating = app.StartDating("Adam");

                app.OpenDetails("Bea");
                app.TapOn(app.FindShown<ProfileInfo>());
                // Liking Bea closes her details and takes her tile away, leaving Cleo; UsedLikes
                // is read on the UI thread from the app's status and must be 1.
                app.WaitFor(() => dating.SelectedProfile.CurrentVideo == null);
                Assert.Equal(new[] { "Cleo" }, app.TileNames());
                Assert.Equal(1, UiThread.Invoke(() => App.CurrentApp.ProfileStatus.UsedLikes));

                app.OpenDetails("Cleo");
                app.TapOn(app.FindShown<ProfileInfo>());
                // Declining the purchase must undo the like flag and leave the service count at 1,
                // so the refused like was not counted.
                app.AnswerOwn("No");
                app.WaitFor(() => !dating.SelectedProfile.Like);
                Assert.Equal(1, (int)(await app.Call("profiles/profilestatus", null, adam))["Entity"]["UsedLikes"]);
            }
        }

        [Fact]
        public async Task LikeRefusedByTheServiceIsShownAndUndone()
        {
            using (var app = new AppSession())
            {
                var adam = await app.CreateDater("Adam", Gender.Male);
                await app.CreateDater("Bea", Gender.Female);
                var cleo = await app.CreateDater("Cleo", Gender.Female);
                // StartDating runs before Adam's one like is spent on Cleo directly through the
                // service, so the refusal when liking Bea in the UI is the service's answer.
                await app.BuyLikes(adam, 1);
                var dating = app.StartDating("Adam");
                var cleoId = (string)(await app.Call("profiles/profilestatus", null, cleo))["Entity"]["ProfileId"];
                await app.Call("profiles/addopinion", new { ProfileId = cleoId, Like = true }, adam);

                app.OpenDetails("Bea");
                app.TapOn(app.FindShown<ProfileInfo>());

                Assert.Equal("You have no likes left. Buy likes to like this profile.", app.AnswerOwn("OK"));
                // After the refusal the like flag goes back to false and the details stay on Bea.
                app.WaitFor(() => !dating.SelectedProfile.Like);
                Assert.Equal("Bea", dating.SelectedProfile.CurrentVideo.FirstName);
            }
        }

        [Fact]
        public async Task ReportNeedsAMessageAndShowsTheServiceRefusal()
        {
            using (var app = new AppSession())
            {
                await app.CreateDater("Adam", Gender.Male);
                var bea = await app.CreateDater("Bea", Gender.Female);
                var dating = app.StartDating("Adam");
                app.OpenDetails("Bea");
                app.TapImage("more.png");
                var popup = app.FindShown<ReportPopup>();
                // With an empty message the send command cannot execute.
                Assert.False(dating.ReportProfile.SendCommand.CanExecute(null));

                // Deleting Bea's account with her own token makes the report point at a profile
                // the service no longer has.
                await app.Call("accounts/deleteaccount", null, bea);
                UiThread.Invoke(() =>
                {
                    ((Editor)popup.FindByName("Editor")).Text = "Offensive words in the video";
                    ((Button)popup.FindByName("SendButton")).SendClicked();
                });

                // The refusal is shown as an alert, and the popup must stay open.
                Assert.Equal("This profile does not exist.", app.AnswerOwn("OK"));
                Assert.True(popup.IsVisible);
            }
        }
    }
}
