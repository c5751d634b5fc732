namespace Privelia.App.Tests
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;
    using System.Threading;
    using System.Threading.Tasks;
    using Android.Views;
    using Privelia.Mobile.Forms.Controls;
    using Privelia.Mobile.Forms.Controls.ProfileVideo;
    using Privelia.Mobile.Forms.Factories;
    using Privelia.Mobile.Forms.Pages;
    using Privelia.Mobile.Forms.Pages.Account;
    using Privelia.Mobile.Forms.Pages.ProfileVideo;
    using Privelia.Mobile.Forms.Pages.ProfileWizard;
    using Privelia.Mobile.Forms.ViewModels.VideoEditing;
    using Privelia.Mobile.Repository.Contracts;
    using Privelia.Service.Domain.Messages;
    using Privelia.Service.Domain.Model;
    using Xamarin.Forms;
    using Xamarin.Forms.Platform.Android;
    using XLabs.Ioc;

    /// <content>
    /// A new user going through the profile wizard: the instructions, the personal profile and the scenes of the profile video.
    /// </content>
    public sealed partial class AppSession
    {
        /// <summary>
        /// The one password for every account made here; StartAsNewUser, LogInOnService and
        /// StartWithAcceptedVideo all log in with it.
        /// </summary>
        public const string NewUserPassword = "Secret123!";

        /// <summary>
        /// Creates a confirmed account without a profile through the service's routes, starts the app and logs in from the
        /// start page; gives the instructions that open the wizard.
        /// </summary>
        public async Task<InstructionPageCarousel> StartAsNewUser(string firstName, bool createAccount = true)
        {
            var email = firstName.ToLowerInvariant() + "@example.com";
            // With createAccount false the account must already exist and be confirmed. The method
            // then waits for no page after login and gives null.
            if (createAccount)
            {
                await this.Call("accounts/create", new RegistrationRequest { EmailAddress = email, Password = NewUserPassword, FirstName = firstName, LastName = "New" });
                await this.Confirm(email);
            }

            // Clears cached views before the new activity builds its pages, so none come from an
            // earlier start.
            ViewFactory.ClearCache();
            this.Start();
            this.WaitForPage<AppStartPage>();

            // The app's start is over (it found no saved login) once its database has its tables.
            this.WaitFor(() => Task.Run(async () => await Resolver.Resolve<IVideoScenesRepository>().GetVideoScenes() != null).ContinueWith(t => !t.IsFaulted).Result);
            this.Tap("LoginButton");
            this.WaitForPage<LoginPage>();
            this.Type("Password", NewUserPassword);
            this.Type("Email", email);
            this.Tap("LoginButton");
            // The instructions are the parent of the shown page, not the shown page itself.
            return createAccount ? this.WaitFor(() => Application.Current.ShownPage?.Parent as InstructionPageCarousel) : null;
        }

        /// <summary>
        /// Logs the user in through the service's route; gives the token.
        /// </summary>
        public async Task<string> LogInOnService(string firstName)
        {
            var login = await this.Call("auth/login", new LoginRequest { EmailAddress = firstName.ToLowerInvariant() + "@example.com", Password = NewUserPassword });
            return (string)login["AuthenticationToken"];
        }

        /// <summary>
        /// From the instructions: opens the personal profile in the wizard.
        /// </summary>
        public void OpenWizard()
        {
            this.Tap("NextButton");
            this.WaitFor(() => this.ShownControl<PersonalProfileDetailsControl>());
        }

        /// <summary>
        /// Fills in the personal profile in the wizard and goes on to the profile video.
        /// </summary>
        public PersonalProfileVideoViewModel FillInProfile(string city, string description)
        {
            this.TypeIn<PersonalProfileDetailsControl>("City", city);
            this.TypeIn<PersonalProfileDetailsControl>("Description", description);
            this.Tap("SaveChangesButton");
            // The wizard binding the video view model is the sign that the save went through.
            return this.WaitFor(() => (Application.Current.ShownPage as WizardPage)?.BindingContext as PersonalProfileVideoViewModel);
        }

        /// <summary>
        /// Gives the control of the given type on the shown page, or null.
        /// </summary>
        public T ShownControl<T>() where T : Element
        {
            // Depth-first over logical children, so the first match in document order wins. The
            // result is null when no page is shown or nothing matches.
            return UiThread.Invoke(() => AllOf<T>(Application.Current.ShownPage).FirstOrDefault());
        }

        /// <summary>
        /// Types into an entry or editor named within a control of the shown page.
        /// </summary>
        public void TypeIn<TControl>(string name, string text) where TControl : Element
        {
            UiThread.Invoke(() =>
            {
                // This does not wait. The control and the named view must already be shown, or
                // this throws. The view must have a Text property, as Entry and Editor do.
                var view = (Xamarin.Forms.View)this.ShownControl<TControl>().FindByName(name);
                view.GetType().GetProperty("Text").SetValue(view, text);
            });
        }

        /// <summary>
        /// Taps a button named within a control of the shown page.
        /// </summary>
        public void TapIn<TControl>(string name) where TControl : Element
        {
            // This does not wait either. The named element must be a Button within a control that
            // is already shown.
            UiThread.Invoke(() => ((Button)this.ShownControl<TControl>().FindByName(name)).SendClicked());
        }

        /// <summary>
        /// Creates a confirmed account with a profile and an accepted video through the service's routes, starts the app
        /// and logs in from the start page.
        /// </summary>
        public async Task StartWithAcceptedVideo(string firstName)
        {
            var email = firstName.ToLowerInvariant() + "@example.com";
            await this.Call("accounts/create", new RegistrationRequest { EmailAddress = email, Password = NewUserPassword, FirstName = firstName, LastName = "New" });
            await this.Confirm(email);
            var token = await this.LogInOnService(firstName);
            // The profile is created directly with the service token, without going through the
            // wizard.
            await this.Call("profiles/create", new PersonalProfileDto { FirstName = firstName, LastName = "New", Gender = Gender.Female, PreferredGender = Gender.Male, BirthDate = new DateTime(1992, 3, 1), City = "Gent", Description = "Hi, I am " + firstName }, token);
            // One video is announced; its upload id is needed by the part upload.
            var upload = await this.Call("videos/requestpartupload", new VideoPartsUploadRequest { VideoCount = 1 }, token);
            // Part 1 of 1 is sent as raw bytes. Content takes precedence over a JSON body in Call,
            // so the body is null.
            await this.Call("videos/partupload?position=1&partcount=1&mimetype=video/mp4&videoPartsUploadId=" + upload["VideoPartsUploadId"], null, token, Encoding.UTF8.GetBytes("placeholder video;480;640;9000"));
            // The account exists already; this only starts the app and logs in, and gives no
            // instructions page.
            await this.StartAsNewUser(firstName, false);
        }

        /// <summary>
        /// Taps a tab (tapDating, tapChat or tapMenu) of the main tab page.
        /// </summary>
        public void TapTab(string name)
        {
            var page = this.WaitForPage<MainTabPage>();
            UiThread.Invoke(() =>
            {
                // The tab is a named gesture recognizer, not a view. SendTapped is given the first
                // view that carries it, and First throws when no view does.
                var tap = (TapGestureRecognizer)page.FindByName(name);
                tap.SendTapped(AllOf<Xamarin.Forms.View>(page).First(v => v.GestureRecognizers.Contains(tap)));
            });
        }

        /// <summary>
        /// Taps the item of the shown menu that has the given name.
        /// </summary>
        public void TapMenuItem(string name)
        {
            // The menu must be shown; the list is looked up again until it exists.
            var list = this.WaitFor(() => this.ShownControl<MainMenu>()?.FindByName("MenuList") as ListView);
            // A null ItemsSource keeps the wait going until the menu has its items.
            var index = this.WaitFor(() => list.ItemsSource?.Cast<Privelia.Mobile.Forms.ViewModels.Menu.MenuItem>().ToList().FindIndex(i => i.Name == name) + 1);
            UiThread.Invoke(() => list.NotifyRowTapped(index.Value - 1));
        }

        /// <summary>
        /// Gives the circle of a scene (1 to 4 in the order of the tiles) of the profile video control.
        /// </summary>
        public CircleImagePanGesture SceneCircle(int tile)
        {
            var control = this.WaitFor(() => this.ShownControl<PersonalProfileVideoControl>());
            // Tiles are named "ProfileVideoTile1" to "ProfileVideoTile4"; each holds its circle as
            // "dragImage".
            var circle = UiThread.Invoke(() => (CircleImagePanGesture)((Scene)control.FindByName("ProfileVideoTile" + tile)).FindByName("dragImage"));
            // Touching the circle before its scene is bound would open nothing, so this waits for
            // the VideoScene.
            this.WaitFor(() => (circle.BindingContext as SceneViewModel)?.VideoScene);
            return circle;
        }

        /// <summary>
        /// Opens a scene from the profile video and records it (in the other camera when asked) for about the given time;
        /// gives the scene's edit page once the recording is in.
        /// </summary>
        public SceneEditViewModel RecordScene(int tile, int milliseconds, bool switchCamera = false)
        {
            // Down and up at the middle with no movement in between, which makes it a tap rather
            // than a drag.
            this.Touch(this.SceneCircle(tile), 0.5f, 0.5f);
            this.RecordOnShownPage(milliseconds, switchCamera);
            // The edit page is shown before its video arrives; only an edit model with HasVideo is
            // taken.
            return this.WaitFor(() => (Application.Current.ShownPage as SceneEditPage)?.BindingContext is SceneEditViewModel edit && edit.HasVideo ? edit : null);
        }

        /// <summary>
        /// Records on the shown record page.
        /// </summary>
        public void RecordOnShownPage(int milliseconds, bool switchCamera = false)
        {
            // Waits until the record page is bound to its scene, so the taps below reach a ready
            // page.
            var record = this.WaitFor(() => (Application.Current.ShownPage as SceneRecordPage)?.BindingContext is SceneRecordViewModel vm && vm.VideoScene != null ? vm : null);
            if (switchCamera)
            {
                // The camera is switched before recording starts, never during it.
                this.Tap("SwitchCameraButton");
            }

            this.Tap("RecordButton");
            // Waiting for Recording makes the sleep count recording time rather than start-up
            // time. The length is therefore at least the given milliseconds, plus polling lag of
            // up to about 50 ms.
            this.WaitFor(() => record.Recording);
            Thread.Sleep(milliseconds);
            this.Tap("RecordButton");
        }

        /// <summary>
        /// Goes back from the shown page with its top bar's left button.
        /// </summary>
        public void TapLeftButton()
        {
            // The shown page's BindingContext must be a NavigationViewModel, or the cast throws.
            UiThread.Invoke(() => ((Privelia.Mobile.Forms.ViewModels.NavigationViewModel)Application.Current.ShownPage.BindingContext).LeftButtonCommand.Execute(null));
        }

        /// <summary>
        /// Touches the element's native view at the given part of its width (0 to 1) and lifts the finger at the other.
        /// </summary>
        public void Touch(VisualElement element, float from, float to)
        {
            UiThread.Invoke(() =>
            {
                var view = Platform.GetRenderer(element).ViewGroup;
                // The fraction is of the native width in pixels, e.g. a 1080-pixel view with from
                // 0.25 gives x = 270.
                var x = view.Width * from;
                var y = view.Height / 2f;
                var down = Environment.TickCount64;
                view.DispatchTouchEvent(MotionEvent.Obtain(down, down, MotionEventActions.Down, x, y, MetaKeyStates.None));
                // Down, move and up share one down time and follow 20 ms apart. Move and up both
                // land at "to", so from == to gives a tap.
                view.DispatchTouchEvent(MotionEvent.Obtain(down, down + 20, MotionEventActions.Move, view.Width * to, y, MetaKeyStates.None));
                view.DispatchTouchEvent(MotionEvent.Obtain(down, down + 40, MotionEventActions.Up, view.Width * to, y, MetaKeyStates.None));
            });
        }

        private static IEnumerable<T> AllOf<T>(Element element)
        {
            // The element itself is never included, only its descendants in pre-order. Null gives
            // an empty sequence.
            return element == null ? Enumerable.Empty<T>() : element.LogicalChildren.SelectMany(child => new[] { child }.OfType<T>().Concat(AllOf<T>(child)));
        }
    }
}
