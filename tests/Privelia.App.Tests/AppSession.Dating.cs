namespace Privelia.App.Tests
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;
    using System.Threading.Tasks;
    using Privelia.Mobile.Data.Contracts;
    using Privelia.Mobile.Forms.Controls.Dating;
    using Privelia.Mobile.Forms.Factories;
    using Privelia.Mobile.Forms.Pages;
    using Privelia.Mobile.Forms.Pages.Account;
    using Privelia.Mobile.Forms.ViewModels.Dating;
    using Privelia.Service.Domain.Messages;
    using Privelia.Service.Domain.Model;
    using Xamarin.Forms;
    using XLabs.Ioc;

    /// <content>
    /// Daters: users with a profile and an accepted video made through the service's routes, and the app's user on the mosaic.
    /// </content>
    public sealed partial class AppSession
    {
        public const string DaterPassword = "Secret123!";

        /// <summary>
        /// Creates a confirmed account with a profile (and an accepted video, as the app uploads it); gives its token.
        /// </summary>
        public async Task<string> CreateDater(string firstName, Gender gender, bool withVideo = true)
        {
            // StartDating builds this same address from the first name, so the two must stay in
            // step.
            var email = firstName.ToLowerInvariant() + "@example.com";
            await this.Call("accounts/create", new RegistrationRequest { EmailAddress = email, Password = DaterPassword, FirstName = firstName, LastName = "Test" });
            await this.Confirm(email);
            var token = (string)(await this.Call("auth/login", new LoginRequest { EmailAddress = email, Password = DaterPassword }))["AuthenticationToken"];
            // Any gender other than Male gets Male as the preferred gender.
            var other = gender == Gender.Male ? Gender.Female : Gender.Male;
            await this.Call("profiles/create", new PersonalProfileDto { FirstName = firstName, LastName = "Test", Gender = gender, PreferredGender = other, BirthDate = new DateTime(1990, 5, 1), City = "Gent", Description = "Hi, I am " + firstName }, token);
            if (withVideo)
            {
                var upload = await this.Call("videos/requestpartupload", new VideoPartsUploadRequest { VideoCount = 1 }, token);
                // The content is text ending in a newline, not a video. It is one part (partcount
                // 1) of an upload of one video.
                await this.Call("videos/partupload?position=1&partcount=1&mimetype=video/mp4&videoPartsUploadId=" + upload["VideoPartsUploadId"], null, token, Encoding.UTF8.GetBytes("placeholder video;480;640;8000\n"));
            }

            return token;
        }

        /// <summary>
        /// Buys likes for a user through the service's purchase route.
        /// </summary>
        public Task BuyLikes(string token, int quantity)
        {
            // A new identifier on each call makes every call a separate purchase.
            return this.Call("purchases/updateTransaction", new PurchaseTransactionRequest { TransactionIdentifier = Guid.NewGuid().ToString(), Quantity = quantity, TransactionState = PaymentTransactionState.Purchased }, token);
        }

        /// <summary>
        /// Starts the app, logs the dater in from the start page and waits until the mosaic shows its first profile.
        /// </summary>
        public DatingViewModel StartDating(string firstName)
        {
            // Pages cached by an earlier app in this process would otherwise be reused.
            ViewFactory.ClearCache();
            this.Start();
            this.WaitForPage<AppStartPage>();
            UiThread.Run(() => Resolver.Resolve<IUnitOfWork>().Initialize()); // the database App.OnStart prepares before a user gets to log in
            this.Tap("LoginButton");
            this.WaitForPage<LoginPage>();
            this.Type("Email", firstName.ToLowerInvariant() + "@example.com");
            this.Type("Password", DaterPassword);
            this.Tap("LoginButton");
            // This waits until the shown page is the tab page bound to a DatingViewModel.
            var dating = this.WaitFor(() => (Application.Current.ShownPage as MainTabPage)?.BindingContext as DatingViewModel);
            // The first profile counts as shown once Video1 has a current video.
            this.WaitFor(() => dating.Video1?.CurrentVideo);
            return dating;
        }

        /// <summary>
        /// Answers this app's alert, as Answer does, after closing the alerts that apps of earlier tests in this process left open.
        /// </summary>
        public string AnswerOwn(string button)
        {
            this.WaitFor(() =>
            {
                var alert = Alert.Current;
                // The alert's page is walked up its parents. It ends at null when the page is not
                // under Application.Current, that is, when it belongs to another app.
                var page = (Element)alert?.Page;
                while (page != null && page != Application.Current)
                {
                    page = page.Parent;
                }

                // Returning null keeps waiting, either when no alert is open or after closing
                // another app's alert with its Cancel or else its first button. The wait ends only
                // on an alert of this app.
                return page == null && alert?.Answer(alert.Cancel ?? alert.Buttons[0]) == true ? null : alert;
            });
            return this.Answer(button);
        }

        /// <summary>
        /// Gives the names of the profiles the visible tiles of the mosaic show.
        /// </summary>
        public string[] TileNames()
        {
            // The names are sorted so callers can compare them without regard to tile order.
            return UiThread.Invoke(() => Descendants(Application.Current.ShownPage).OfType<VideoTile>().Where(t => t.IsVisible).Select(t => t.CurrentVideo.FirstName).OrderBy(n => n).ToArray());
        }

        /// <summary>
        /// Gives the mosaic's tile that shows the dater's profile.
        /// </summary>
        public VideoTile FindTile(string firstName)
        {
            return this.WaitFor(() => Descendants(Application.Current.ShownPage).OfType<VideoTile>().FirstOrDefault(t => t.CurrentVideo?.FirstName == firstName));
        }

        /// <summary>
        /// Opens the dater's profile details from the mosaic and waits until the top bar offers to close them.
        /// </summary>
        public void OpenDetails(string firstName)
        {
            var tile = this.FindTile(firstName);
            UiThread.Invoke(() => tile.OnTap());
            // The back image only appears once the details are open, so finding it is the wait.
            this.FindImage("backwhite.png");
        }

        /// <summary>
        /// Taps the shown image (by its file) through the tap gestures of the image or the nearest element around it.
        /// </summary>
        public void TapImage(string file)
        {
            this.TapOn(this.FindImage(file));
        }

        /// <summary>
        /// Taps the element through its tap gestures or those of the nearest element around it.
        /// </summary>
        public void TapOn(Element element)
        {
            UiThread.Invoke(() =>
            {
                var view = (View)element;
                // This climbs to the nearest element with a tap gesture. The cast throws if the
                // climb reaches a parent that is not a View.
                while (!view.GestureRecognizers.OfType<TapGestureRecognizer>().Any())
                {
                    view = (View)view.Parent;
                }

                view.GestureRecognizers.OfType<TapGestureRecognizer>().ToList().ForEach(tap => tap.SendTapped(view));
            });
        }

        /// <summary>
        /// Gives the first shown element of the type (that matches).
        /// </summary>
        public T FindShown<T>(Func<T, bool> match = null) where T : VisualElement
        {
            return this.WaitFor(() => Descendants(Application.Current.ShownPage).OfType<T>().FirstOrDefault(e => e.IsVisible && (match == null || match(e))));
        }

        private Image FindImage(string file)
        {
            // Only a FileImageSource whose File equals the given text matches.
            return this.WaitFor(() => Descendants(Application.Current.ShownPage).OfType<Image>().FirstOrDefault(i => (i.Source as FileImageSource)?.File == file));
        }
    }
}
