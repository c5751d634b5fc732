namespace Privelia.App.Tests
{
    using System;
    using System.Linq;
    using System.Text;
    using System.Threading.Tasks;
    using Privelia.Mobile.Data.Contracts;
    using Privelia.Mobile.Forms.Factories;
    using Privelia.Mobile.Forms.Pages;
    using Privelia.Mobile.Forms.Pages.Account;
    using Xamarin.Forms;
    using XLabs.Ioc;

    /// <content>
    /// A user with a valid profile, logged in through the login page, and the menu's lists.
    /// </content>
    public sealed partial class AppSession
    {
        public const string Password = "Secret123!";

        /// <summary>
        /// Makes a confirmed user who agreed with the conditions, with a profile and an accepted video, through the
        /// service's routes; gives the user's token.
        /// </summary>
        public async Task<string> CreateUserWithValidProfile(string email)
        {
            // The anonymous member takes the name Password from the constant.
            await this.Call("accounts/create", new { EmailAddress = email, Password, FirstName = "Ann", LastName = "Smith" });
            await this.Confirm(email);
            var token = (string)(await this.Call("auth/login", new { EmailAddress = email, Password }))["AuthenticationToken"];
            await this.Call("accounts/agreewithconditions", new { }, token);
            await this.Call("profiles/create", new { FirstName = "Ann", LastName = "Smith", City = "Utrecht", Description = "Hi", BirthDate = new DateTime(1990, 1, 1) }, token);
            await this.UploadVideo(token);
            return token;
        }

        /// <summary>
        /// Uploads a profile video of one part for the user, as the app does; the service accepts it and notifies the user.
        /// </summary>
        public async Task UploadVideo(string token)
        {
            var upload = await this.Call("videos/requestpartupload", new { VideoCount = 1 }, token);
            // Unlike the other uploads, no mime type is sent in the query.
            await this.Call("videos/partupload?partcount=1&position=1&videoPartsUploadId=" + upload["VideoPartsUploadId"], token: token, content: Encoding.UTF8.GetBytes("placeholder video;480;640;9000"));
        }

        /// <summary>
        /// Starts the app, logs in through the login page and opens the menu tab (past the dating tab's alert that no
        /// videos are left, as the user is the only one). The pages kept from an earlier app in this process are dropped first.
        /// </summary>
        public void LogInAndOpenMenu(string email)
        {
            ViewFactory.ClearCache();
            this.Start();
            this.WaitForPage<AppStartPage>();

            // The app's start prepares its database, then tries a saved login: a login made before that would be taken up again.
            var database = UiThread.Invoke(() => Resolver.Resolve<IUnitOfWork>().CurrentConnection);
            // The VideoScenes table existing is the sign that the start has prepared the database.
            this.WaitFor(() => database.ExecuteScalarAsync<int>("select count(*) from sqlite_master where name = 'VideoScenes'").Result == 1);
            // These two empty runs on the UI thread give it two more turns before the first tap,
            // for the start's work that follows the database.
            UiThread.Invoke(() => { });
            UiThread.Invoke(() => { });
            this.Tap("LoginButton");
            this.WaitForPage<LoginPage>();
            this.Type("Email", email);
            this.Type("Password", Password);
            this.Tap("LoginButton");
            // The dating tab's alert is answered before the tab page is awaited.
            this.Answer("OK");
            var tabs = this.WaitForPage<MainTabPage>();
            // The tap is sent with no view. The cast throws if tapMenu is not a
            // TapGestureRecognizer.
            UiThread.Invoke(() => ((TapGestureRecognizer)tabs.FindByName("tapMenu")).SendTapped(null));
        }

        /// <summary>
        /// Taps the row of the named list (of the shown page or of its tab) that shows the text.
        /// </summary>
        public void TapRow(string list, string text)
        {
            this.WaitFor(() =>
            {
                var page = Application.Current.ShownPage;
                // The name is looked up in the page's scope first, then in the content of its
                // TabContent.
                var view = (page.FindByName(list) ?? ((page.FindByName("TabContent") as ContentView)?.Content?.FindByName(list))) as ListView;
                var index = view?.Cells.ToList().FindIndex(c => (c as TextCell)?.Text == text) ?? -1;
                if (index >= 0)
                {
                    view.NotifyRowTapped(index);
                }

                // False keeps waiting until the row is there; the row is tapped only once, on
                // success.
                return index >= 0;
            });
        }

        /// <summary>
        /// Goes back as the phone's back key does.
        /// </summary>
        public void Back()
        {
            UiThread.Invoke(this.Activity.OnBackPressed);
        }
    }
}
