/*
 * Tests the start of the running app and account handling through AppSession: the start page, the
 * saved login, sign-up, log in, cancelled Facebook attempts, password reset and change, log off
 * and account deletion. Accounts are set up on the service with NewAccount, Call or Confirm; the
 * UI is driven by tapping and typing into named controls; and outcomes are read from the shown
 * page, alerts, the local account cache and the lines the service writes to its output. OpenMenu
 * clears the cached views, starts the app, logs in, answers the first alert and taps a menu path,
 * while SignUp fills in and sends the sign-up form.
 */
namespace Privelia.App.Tests
{
    using System.Linq;
    using System.Text.RegularExpressions;
    using System.Threading.Tasks;
    using Privelia.Mobile.Forms;
    using Privelia.Mobile.Forms.Factories;
    using Privelia.Mobile.Forms.Pages;
    using Privelia.Mobile.Forms.Pages.Account;
    using Privelia.Mobile.Forms.Resources;
    using Privelia.Mobile.Forms.ViewModels;
    using Privelia.Mobile.GlobalResources;
    using Privelia.Mobile.Services.Contracts;
    using Xamarin.Forms;
    using XLabs.Ioc;
    using Xunit;

    /// <summary>
    /// Start and account.
    /// </summary>
    public class StartAndAccountTests
    {
        [Fact]
        public void FreshStartShowsTheStartPage()
        {
            using (var app = new AppSession())
            {
                // With no saved login the app opens on the start page.
                app.Start();
                app.WaitForPage<AppStartPage>();
            }
        }

        [Fact]
        public async Task StartWithASavedLoginOpensThePageTheStatusCallsFor()
        {
            using (var app = new AppSession())
            {
                await app.NewAccount("bob@example.com", "Pw12345!");
                app.Start();
                app.LogIn("bob@example.com", "Pw12345!");
                app.WaitForPage<InstructionPage>();

                // After one log in, a second Start with the saved login must reach the instruction
                // page without logging in again.
                app.Start();
                app.WaitForPage<InstructionPage>();
            }
        }

        [Fact]
        public void SignUpCreatesAnUnconfirmedAccountAndOpensTheLoginPage()
        {
            using (var app = new AppSession())
            {
                app.Start();
                app.Tap("SignupButton");
                // Both condition links are tapped before signing up; the last two opened URIs must
                // be those two links in that order.
                app.TapLink("Conditions", "generalConditions");
                app.TapLink("Conditions", "privacy");
                SignUp(app);

                // Sign-up ends on the login page with the address filled in, and the service has
                // written a confirmation line for it.
                app.WaitForPage<LoginPage>();
                Assert.Equal("ann@example.com", app.Find<Entry>("Email").Text);
                Assert.Contains("Confirm ann@example.com: ", app.ServiceOutput.ToString());
                Assert.Equal(new[] { AppResources.GeneralConditionsLink, AppResources.PrivacyPolicyLink }, Device.OpenedUris.TakeLast(2).Select(u => u.OriginalString));
            }
        }

        [Fact]
        public async Task LogInOpensThePageTheStatusCallsForAndAgreesWithTheConditions()
        {
            using (var app = new AppSession())
            {
                await app.NewAccount("bob@example.com", "Pw12345!");
                app.Start();
                app.LogIn("bob@example.com", "Pw12345!");

                app.WaitForPage<InstructionPage>();
                // Logging in also records agreement with the conditions in the app's profile
                // status.
                app.WaitFor(() => App.CurrentApp.ProfileStatus?.HasAgreedToConditions == true);
            }
        }

        [Fact]
        public void FacebookSignUpAndLogInAreCancelledAndThePagesReturnToIdle()
        {
            using (var app = new AppSession())
            {
                app.Start();
                app.Tap("SignupButton");
                // On sign-up the Facebook attempt ends through the popup's OK; the popup must
                // close and the view model stop being busy before going back.
                app.Tap("FacebookButton");
                app.Tap("PopupOkButton");
                app.WaitFor(() => !app.Find<View>("Popup").IsVisible && !((SignupViewModel)app.ShownPage.BindingContext).IsBusy);
                app.Tap("BackButton");

                app.Tap("LoginButton");
                app.WaitForPage<LoginPage>();
                app.Tap("FacebookButton");
                // On the login page the Facebook button must be enabled again, the page unchanged
                // and no alert open.
                app.WaitFor(() => app.Find<Button>("FacebookButton").IsEnabled);
                Assert.IsType<LoginPage>(app.ShownPage);
                Assert.Null(Alert.Current);
            }
        }

        [Fact]
        public async Task ResetPasswordHasTheServiceSetANewOneAndReturnsToTheLoginPage()
        {
            using (var app = new AppSession())
            {
                await app.NewAccount("bob@example.com", "Pw12345!");
                app.Start();
                app.Tap("LoginButton");
                app.Tap("ResetPasswordButton");
                app.WaitForPage<ResetPasswordPage>();
                app.Type("Email", "bob@example.com");
                app.Tap("ResetPasswordButton");

                app.WaitForPage<LoginPage>();
                // The new password is taken from the service's output line for this address: the
                // group captures the run of non-whitespace after the colon, and logging in with it
                // must reach the instruction page.
                var password = Regex.Match(app.ServiceOutput.ToString(), "New password for bob@example.com: (\\S+)").Groups[1].Value;
                app.LogIn("bob@example.com", password);
                app.WaitForPage<InstructionPage>();
            }
        }

        [Fact]
        public async Task ChangePasswordFromTheProfileMenu()
        {
            using (var app = new AppSession())
            {
                await app.NewAccount("bob@example.com", "Pw12345!", true);
                // The menu path is Profile, then Change password.
                OpenMenu(app, "bob@example.com", "Pw12345!", "Profile", "Change password");
                app.WaitForPage<ChangePasswordPage>();
                app.Type("OldPassword", "Pw12345!");
                app.Type("NewPassword", "NewPw678!");
                app.Type("NewPasswordCheck", "NewPw678!");
                app.Tap("ChangePasswordButton");

                // After the change the app returns to the main tab page, and the service accepts
                // the new password.
                app.WaitForPage<MainTabPage>();
                Assert.True((bool)(await app.Call("auth/login", new { EmailAddress = "bob@example.com", Password = "NewPw678!" }))["Succeeded"]);
            }
        }

        [Fact]
        public async Task LogOffShowsTheStartPageAndForgetsTheToken()
        {
            using (var app = new AppSession())
            {
                await app.NewAccount("bob@example.com", "Pw12345!", true);
                OpenMenu(app, "bob@example.com", "Pw12345!", "Profile", "Log off");

                app.WaitForPage<AppStartPage>();
                // Log off must leave no token in the local account cache, so the next start shows
                // the start page again.
                Assert.True(string.IsNullOrEmpty(Resolver.Resolve<ILocalAccountCacheService>().GetCurrentAccountDetails().AuthenticationToken));
                app.Start();
                app.WaitForPage<AppStartPage>();
            }
        }

        [Fact]
        public async Task DeleteAccountFromTheContactMenu()
        {
            using (var app = new AppSession())
            {
                await app.NewAccount("bob@example.com", "Pw12345!", true);
                OpenMenu(app, "bob@example.com", "Pw12345!", "Contact", "Delete profile");
                // The delete question is confirmed with OK; the app must show the start page and
                // the service refuse the old credentials.
                Assert.Equal(AppResources.DeleteProfileMessage, app.Answer(AppResources.OkButton));

                app.WaitForPage<AppStartPage>();
                Assert.False((bool)(await app.Call("auth/login", new { EmailAddress = "bob@example.com", Password = "Pw12345!" }))["Succeeded"]);
            }
        }

        [Fact]
        public async Task SignUpNeedsEveryFieldTheSamePasswordTwiceAndANewAddress()
        {
            using (var app = new AppSession())
            {
                await app.NewAccount("bob@example.com", "Pw12345!");
                app.Start();
                app.Tap("SignupButton");
                app.Type("Firstname", "Bob");
                app.Type("Email", "bob@example.com");
                app.Type("Password", "Secret123!");
                app.Type("PasswordCheck", "Secret123!");
                // Without a last name the sign-up button stays disabled, and it stays disabled
                // again while the two passwords differ.
                Assert.False(app.Find<Button>("SignupButton").IsEnabled);
                app.Type("Lastname", "Jones");
                app.Type("PasswordCheck", "Secret124!");
                Assert.False(app.Find<Button>("SignupButton").IsEnabled);
                app.Type("PasswordCheck", "Secret123!");
                // With all fields filled and matching, the address already used by NewAccount is
                // refused with an alert and the sign-up page stays.
                app.Tap("SignupButton");

                Assert.Contains("already exists", app.Answer(AppResources.OkButton));
                Assert.IsType<SignupPage>(app.ShownPage);
            }
        }

        [Fact]
        public async Task SignUpKeepsTheUserIdThatLogInGives()
        {
            using (var app = new AppSession())
            {
                app.Start();
                app.Tap("SignupButton");
                SignUp(app);
                app.WaitForPage<LoginPage>();

                // After confirming on the service, the UserId in the local account cache must
                // equal the one auth/login returns.
                await app.Confirm("ann@example.com");
                var login = await app.Call("auth/login", new { EmailAddress = "ann@example.com", Password = "Secret123!" });
                Assert.Equal((string)login["UserId"], Resolver.Resolve<ILocalAccountCacheService>().GetCurrentAccountDetails().UserId);
            }
        }

        [Fact]
        public async Task LogInWithAWrongOrMissingPasswordIsRefused()
        {
            using (var app = new AppSession())
            {
                await app.NewAccount("bob@example.com", "Pw12345!");
                app.Start();
                // An empty password keeps the login button disabled; a wrong one is refused by an
                // alert and the login page stays.
                app.LogIn("bob@example.com", string.Empty);
                Assert.False(app.Find<Button>("LoginButton").IsEnabled);
                app.Type("Password", "Pw99999!");
                app.Tap("LoginButton");

                Assert.Contains("password is wrong", app.Answer(AppResources.OkButton));
                Assert.IsType<LoginPage>(app.ShownPage);
            }
        }

        [Fact]
        public async Task LogInWithAnUnconfirmedAccountOffersToSendTheConfirmationAgain()
        {
            using (var app = new AppSession())
            {
                // The account is created directly on the service and never confirmed.
                await app.Call("accounts/create", new { EmailAddress = "bob@example.com", Password = "Pw12345!", FirstName = "Bob", LastName = "Jones" });
                app.Start();
                app.LogIn("bob@example.com", "Pw12345!");

                // Yes asks for the confirmation to be sent again, so the service output must come
                // to two confirmation lines for this address.
                Assert.Equal(AppResources.AccountNotConfirmedAlertMessage, app.Answer(AppResources.YesButton));
                app.WaitFor(() => Regex.Matches(app.ServiceOutput.ToString(), "Confirm bob@example.com: ").Count == 2);
                Assert.IsType<LoginPage>(app.ShownPage);
            }
        }

        [Fact]
        public void ResetPasswordNeedsAKnownAddress()
        {
            using (var app = new AppSession())
            {
                app.Start();
                app.Tap("LoginButton");
                app.Tap("ResetPasswordButton");
                app.WaitForPage<ResetPasswordPage>();
                // The reset button is disabled while the address is empty; an unknown address is
                // refused with an alert and the reset page stays.
                Assert.False(app.Find<Button>("ResetPasswordButton").IsEnabled);
                app.Type("Email", "nobody@example.com");
                app.Tap("ResetPasswordButton");

                Assert.Contains("no account", app.Answer(AppResources.OkButton));
                Assert.IsType<ResetPasswordPage>(app.ShownPage);
            }
        }

        [Fact]
        public async Task ChangePasswordNeedsTheCurrentOneAndTheNewOneTwice()
        {
            using (var app = new AppSession())
            {
                await app.NewAccount("bob@example.com", "Pw12345!", true);
                OpenMenu(app, "bob@example.com", "Pw12345!", "Profile", "Change password");
                // A wrong current password with a mismatched check keeps the button disabled; once
                // the check matches, the service refuses the wrong current password and the old
                // password still logs in.
                app.Type("OldPassword", "Pw99999!");
                app.Type("NewPassword", "NewPw678!");
                app.Type("NewPasswordCheck", "NewPw679!");
                Assert.False(app.Find<Button>("ChangePasswordButton").IsEnabled);
                app.Type("NewPasswordCheck", "NewPw678!");
                app.Tap("ChangePasswordButton");

                Assert.Contains("current password is wrong", app.Answer(AppResources.OkButton));
                Assert.IsType<ChangePasswordPage>(app.ShownPage);
                Assert.True((bool)(await app.Call("auth/login", new { EmailAddress = "bob@example.com", Password = "Pw12345!" }))["Succeeded"]);
            }
        }

        [Fact]
        public async Task DeleteAccountCancelledKeepsIt()
        {
            using (var app = new AppSession())
            {
                await app.NewAccount("bob@example.com", "Pw12345!", true);
                OpenMenu(app, "bob@example.com", "Pw12345!", "Contact", "Delete profile");
                // Cancelling the delete question keeps the main tab page and the account.
                app.Answer(AppResources.CancelButton);

                Assert.IsType<MainTabPage>(app.ShownPage);
                Assert.True((bool)(await app.Call("auth/login", new { EmailAddress = "bob@example.com", Password = "Pw12345!" }))["Succeeded"]);
            }
        }

        /// <summary>
        /// Fills in the sign-up page for Ann Smith and sends it.
        /// </summary>
        private static void SignUp(AppSession app)
        {
            app.Type("Firstname", "Ann");
            app.Type("Lastname", "Smith");
            app.Type("Email", "ann@example.com");
            app.Type("Password", "Secret123!");
            app.Type("PasswordCheck", "Secret123!");
            app.Tap("SignupButton");
        }

        private static void OpenMenu(AppSession app, string email, string password, params string[] items)
        {
            // The app is one per process: the dating page that an earlier test's app cached must not stand in for this one's.
            UiThread.Invoke(ViewFactory.ClearCache);
            // The app is started fresh and logged in with the given credentials.
            app.Start();
            app.LogIn(email, password);
            // The dating page opened after log in shows the no-videos-left alert, which is
            // answered before the menu tab is tapped.
            Assert.Equal(ErrorMessages.NoVideosLeftToView, app.Answer(AppResources.OkButton));
            app.TapItem("Menu");
            // Each item is tapped in order, as in "Profile" then "Change password".
            foreach (var item in items)
            {
                app.TapItem(item);
            }
        }
    }
}
