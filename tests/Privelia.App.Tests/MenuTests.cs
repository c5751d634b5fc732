namespace Privelia.App.Tests
{
    using System;
    using System.Linq;
    using System.Text.RegularExpressions;
    using System.Threading;
    using System.Threading.Tasks;
    using Privelia.Mobile;
    using Privelia.Mobile.Forms.Pages;
    using Privelia.Mobile.Forms.Pages.Menu;
    using Privelia.Mobile.Forms.Resources;
    using Privelia.Mobile.Forms.ViewModels.Menu;
    using Privelia.Mobile.GlobalResources;
    using Privelia.Mobile.Services.Contracts;
    using Xamarin.Forms;
    using Xamarin.InAppBilling;
    using XLabs.Forms.Controls;
    using XLabs.Ioc;
    using Xunit;

    /// <summary>
    /// The main menu and its pages, and the app's log.
    /// </summary>
    public class MenuTests
    {
        /// <summary>
        /// Used both to log in and in the service output checked by the feedback and diagnostics
        /// tests.
        /// </summary>
        private const string Email = "ann@example.com";

        [Fact]
        public async Task MainMenuItemsOpenTheirPages()
        {
            using (var app = new AppSession())
            {
                await app.CreateUserWithValidProfile(Email);
                app.LogInAndOpenMenu(Email);
                var items = new[]
                {
                    AppResources.ProfileMenuItem, AppResources.BuyPriveliaMenuItem, AppResources.NotificationsMenuItem, AppResources.InstructionMenuItem,
                    AppResources.SettingsLabel, AppResources.ContactMenuItem, AppResources.ConditionsMenuItem
                };
                foreach (var item in items)
                {
                    // Each round first waits for the menu title, because the Back of the previous
                    // round may still be under way.
                    app.WaitFor(() => ShownTitle() == AppResources.MainMenuPageTitle);
                    app.TapRow("MenuList", item);
                    app.WaitFor(() => ShownTitle() == item);
                    app.Back();
                }
            }
        }

        [Fact]
        public async Task NotificationsAreListedRefreshedAndMarkedReadWhenOpened()
        {
            using (var app = new AppSession())
            {
                var token = await app.CreateUserWithValidProfile(Email);
                app.LogInAndOpenMenu(Email);
                app.TapRow("MenuList", AppResources.NotificationsMenuItem);
                var list = app.Find<ListView>("NotificationsListView");
                // The new user starts with one notification. The uploaded video adds a second one,
                // which only appears after a refresh.
                app.WaitFor(() => list.Cells.Count == 1);

                await app.UploadVideo(token);
                // Starts the list's pull-to-refresh from code on the UI thread.
                UiThread.Invoke(list.BeginRefresh);
                app.WaitFor(() => list.Cells.Count == 2);

                app.TapRow("NotificationsListView", "Profile video accepted");
                Assert.Equal("Your profile video is accepted and shown to others.", app.Answer(AppResources.OkButton));
                // Opening one of the two notifications marks it read, which leaves one unread on
                // the service.
                await app.WaitForAnswer("profiles/profilestatus", token, status => (int)status["Entity"]["UnreadNotifications"] == 1);
            }
        }

        [Fact]
        public async Task PaidPurchaseOfTheChosenAmountAddsLikesAndShowsInTheHistory()
        {
            // A static switch that makes the in-app purchase succeed. It is reset in finally
            // because it would otherwise carry over into other tests, such as the unpaid purchase
            // test that relies on its default.
            InAppBillingHandler.PaidForTests = true;
            try
            {
                using (var app = new AppSession())
                {
                    var token = await app.CreateUserWithValidProfile(Email);
                    app.LogInAndOpenMenu(Email);
                    app.TapRow("MenuList", AppResources.BuyPriveliaMenuItem);
                    var remaining = app.Find<Label>("RemainingCredits");
                    app.WaitFor(() => remaining.Text == AppResources.YouDontHaveAnyGlimpsesLabel);

                    var slider = app.Find<Slider>("AmountSlider");
                    // Slider value 1 is the amount priced at 49,99 and worth 100 likes, as the
                    // later checks on the label and the service show.
                    UiThread.Invoke(() => slider.Value = 1);
                    var amount = app.Find<Label>("RequestedAmount");
                    Assert.Equal("€ 49,99", UiThread.Invoke(() => amount.Text));
                    app.Tap("BuyButton");

                    app.WaitFor(() => remaining.Text == string.Format(AppResources.YouHave_0_PriveliaLeftLabel, 100));
                    var history = app.Find<ListView>("PurchaseItemsList");
                    app.WaitFor(() => history.Cells.Count == 1);
                    await app.WaitForAnswer("profiles/profilestatus", token, status => (int)status["Entity"]["PurchasedLikes"] == 100);
                }
            }
            finally
            {
                InAppBillingHandler.PaidForTests = false;
            }
        }

        [Fact]
        public async Task UnpaidPurchaseIsShownOnceAndAddsNothing()
        {
            using (var app = new AppSession())
            {
                var token = await app.CreateUserWithValidProfile(Email);
                app.LogInAndOpenMenu(Email);
                app.TapRow("MenuList", AppResources.BuyPriveliaMenuItem);
                // The purchase page is opened, left and opened again before buying, so a leftover
                // first page must not add a second "Cancelled" alert.
                app.Back();
                app.TapRow("MenuList", AppResources.BuyPriveliaMenuItem);
                app.Tap("BuyButton");

                Assert.Equal("Cancelled", app.Answer(AppResources.OkButton));
                // Gives a duplicate alert time to show; none may appear.
                Thread.Sleep(200);
                Assert.Null(Alert.Current);
                var remaining = app.Find<Label>("RemainingCredits");
                app.WaitFor(() => remaining.Text == AppResources.YouDontHaveAnyGlimpsesLabel);
                Assert.Equal(0, (int)(await app.Call("profiles/profilestatus", new { }, token))["Entity"]["PurchasedLikes"]);
                Assert.Empty((await app.Call("purchases/getpurchaseitemsforprofile", new { }, token))["Entities"]);
            }
        }

        [Fact]
        public async Task GeneralFeedbackAndBugReportAreSentButNotEmpty()
        {
            using (var app = new AppSession())
            {
                await app.CreateUserWithValidProfile(Email);
                app.LogInAndOpenMenu(Email);
                app.TapRow("MenuList", AppResources.ContactMenuItem);
                foreach (var item in new[] { AppResources.GeneralFeedbackMenuItem, AppResources.BugFeedbackMenuItem })
                {
                    app.TapRow("MenuList", item);
                    app.WaitForPage<FeedbackPage>();
                    var send = app.Find<Button>("SendButton");
                    // Send is disabled while the feedback text is empty.
                    Assert.False(UiThread.Invoke(() => send.IsEnabled));
                    app.Type("Feedback", item + " from the test");
                    app.Tap("SendButton");
                    app.WaitFor(() => ShownTitle() == AppResources.ContactMenuItem);
                }

                // The general and the bug feedback are logged by the service under different
                // kinds, each with the sender's address.
                Assert.Contains("Feedback (general) from " + Email + ": " + AppResources.GeneralFeedbackMenuItem + " from the test", app.ServiceOutput.ToString());
                Assert.Contains("Feedback (bug) from " + Email + ": " + AppResources.BugFeedbackMenuItem + " from the test", app.ServiceOutput.ToString());
            }
        }

        [Fact]
        public async Task DiagnosticsAreUploaded()
        {
            using (var app = new AppSession())
            {
                await app.CreateUserWithValidProfile(Email);
                app.LogInAndOpenMenu(Email);
                app.TapRow("MenuList", AppResources.ContactMenuItem);
                app.TapRow("MenuList", AppResources.SendProblemInformationMenuItem);

                Assert.Equal(AppResources.DiagnosticsReceivedMessage, app.Answer(AppResources.OkButton));
                Assert.Contains("Diagnostics from " + Email, app.ServiceOutput.ToString());
            }
        }

        [Fact]
        public async Task FailedDiagnosticsUploadIsShownAndItsProgressStops()
        {
            using (var app = new AppSession())
            {
                var token = await app.CreateUserWithValidProfile(Email);
                app.LogInAndOpenMenu(Email);
                app.TapRow("MenuList", AppResources.ContactMenuItem);
                // The view model is taken before the account is deleted, so the failing upload can
                // be watched on it.
                var contact = app.WaitFor(() => Application.Current.ShownPage.BindingContext as ContactMenuViewModel);
                await app.Call("accounts/deleteaccount", new { }, token);
                app.TapRow("MenuList", AppResources.SendProblemInformationMenuItem);

                Assert.Equal(ErrorMessages.Something_went_wrong, app.Answer(AppResources.OkButton));
                // Progress is sampled twice, 300 ms apart. Equal values show that it stopped after
                // the failure.
                Thread.Sleep(200);
                var progress = UiThread.Invoke(() => contact.UploadProgress);
                Thread.Sleep(300);
                Assert.Equal(progress, UiThread.Invoke(() => contact.UploadProgress));
                Assert.False(contact.IsUploading);
            }
        }

        [Fact]
        public async Task SettingsPageShowsTheVersionAndOpensTheLogs()
        {
            using (var app = new AppSession())
            {
                await app.CreateUserWithValidProfile(Email);
                app.LogInAndOpenMenu(Email);
                app.TapRow("MenuList", AppResources.SettingsLabel);

                // The resolver is used on the UI thread, and the label must show the same version
                // string.
                var version = UiThread.Invoke(() => Resolver.Resolve<IEnvironmentService>().VersionString());
                var label = app.Find<Label>("AppVersion");
                app.WaitFor(() => label.Text == "Version " + version);
                app.Tap("LogsButton");
                app.WaitForPage<LogsOverviewPage>();
            }
        }

        [Fact]
        public async Task ConditionsPageLinksOpenTheirAddresses()
        {
            using (var app = new AppSession())
            {
                await app.CreateUserWithValidProfile(Email);
                app.LogInAndOpenMenu(Email);
                app.TapRow("MenuList", AppResources.ConditionsMenuItem);
                var conditions = app.Find<HybridWebView>("Conditions");
                // Only the URIs opened from here on are compared.
                var opened = Device.OpenedUris.Count;

                UiThread.Invoke(() =>
                {
                    // Every Native('name') call in the conditions HTML must name an action
                    // registered on the web view. Each action is run as a link tap would run it.
                    foreach (Match link in Regex.Matches(((HtmlWebViewSource)conditions.Source).Html, "Native\\('([^']*)'\\)"))
                    {
                        Action<string> open;
                        Assert.True(conditions.TryGetAction(link.Groups[1].Value, out open));
                        open(null);
                    }
                });

                // The links open in the order they appear in the HTML: website, general
                // conditions, privacy policy.
                Assert.Equal(
                    new[] { AppResources.WebsiteLink, AppResources.GeneralConditionsLink, AppResources.PrivacyPolicyLink }.Select(l => new Uri(l)),
                    Device.OpenedUris.Skip(opened));
            }
        }

        [Fact]
        public async Task LogsOverviewListsRefreshesAndOpensALog()
        {
            using (var app = new AppSession())
            {
                await app.CreateUserWithValidProfile(Email);
                app.LogInAndOpenMenu(Email);
                // A first save makes sure the overview has entries before they are counted. The 20
                // second limit keeps a stuck save from hanging the test.
                await Logger.Current.SaveLog().WaitAsync(TimeSpan.FromSeconds(20));
                app.TapRow("MenuList", AppResources.SettingsLabel);
                app.Tap("LogsButton");
                var list = app.Find<ListView>("NotificationsListView");
                var count = app.WaitFor(() => list.Cells.Count);

                // A second save must add an entry, which appears only after the list is refreshed.
                await Logger.Current.SaveLog().WaitAsync(TimeSpan.FromSeconds(20));
                UiThread.Invoke(list.BeginRefresh);
                app.WaitFor(() => list.Cells.Count > count);
                app.TapRow("NotificationsListView", "Logs saved to database.");
                app.WaitForPage<LogsPage>();
                var message = app.Find<Label>("Message");
                Assert.Equal("Logs saved to database.", UiThread.Invoke(() => message.Text));
            }
        }

        [Fact]
        public async Task LogItemsWrittenByTheAppAreKeptInItsDatabase()
        {
            using (var app = new AppSession())
            {
                // Taken before anything runs, so only log items from this session match.
                var started = DateTime.UtcNow;
                await app.CreateUserWithValidProfile(Email);
                app.LogInAndOpenMenu(Email);
                app.TapRow("MenuList", AppResources.ContactMenuItem);
                app.TapRow("MenuList", AppResources.SendProblemInformationMenuItem);
                app.Answer(AppResources.OkButton);

                // The log service is resolved on the UI thread but awaited outside it.
                var logs = await UiThread.Invoke(() => Resolver.Resolve<ILogService>()).GetLogs();
                Assert.Contains(logs.Entities, l => l.Message == "EnsureVideosInRepository" && l.Created >= started);
            }
        }

        /// <summary>
        /// A page inside a CarouselPage reports the carousel's title. The result is null when no
        /// page is shown.
        /// </summary>
        private static string ShownTitle()
        {
            var page = Application.Current.ShownPage;
            return (page?.Parent as CarouselPage)?.Title ?? page?.Title;
        }
    }
}
