namespace Privelia.Mobile.Forms
{
    using System;
    using System.Threading.Tasks;
    using Privelia.Mobile.Data.Contracts;
    using Privelia.Mobile.Forms.Factories;
    using Privelia.Mobile.Forms.Pages;
    using Privelia.Mobile.Forms.Pages.ProfileWizard;
    using Privelia.Mobile.Forms.ViewModels;
    using Privelia.Mobile.Forms.ViewModels.Dating;
    using Privelia.Mobile.Forms.ViewModels.Menu;
    using Privelia.Mobile.Forms.ViewModels.VideoEditing;
    using Privelia.Mobile.Services.Contracts;
    using Privelia.Service.Domain.Messages;
    using Privelia.Service.Domain.Model;
    using Xamarin.Forms;
    using XLabs.Ioc;

    /// <summary>
    /// The Xamarin.Forms application: its resources, the profile status of the logged in account and the page
    /// that status calls for.
    /// </summary>
    public partial class App : Application
    {
        /// <summary>
        /// The chat manager, created once for the app's lifetime.
        /// </summary>
        private static ChatManager chatManager;

        /// <summary>
        /// Whether the background synchronisation may run.
        /// </summary>
        private bool syncingEnabled = true;

        /// <summary>
        /// Initializes a new instance of the <see cref="App"/> class and shows the start page.
        /// </summary>
        public App()
        {
            // Set first because ChatManager reaches the app through CurrentApp. A new App also
            // drops the manager of any earlier instance.
            CurrentApp = this;
            chatManager = null;
            this.InitializeComponent();
            this.MainPage = ViewFactory.CreatePage<AppStartViewModel>();
        }

        /// <summary>
        /// Gets the running application.
        /// </summary>
        public static App CurrentApp { get; private set; }

        /// <summary>
        /// Gets the chat manager.
        /// </summary>
        public static ChatManager ChatManager
        {
            get
            {
                // Created on first use, when the services are resolved. LogOff only stops the
                // manager and keeps this instance.
                return chatManager ?? (chatManager = new ChatManager(Resolver.Resolve<IChatService>(), Resolver.Resolve<ILocalSoundService>()));
            }
        }

        /// <summary>
        /// Gets the profile status of the logged in account (null when nobody is logged in).
        /// </summary>
        public ProfileStatusDto ProfileStatus { get; private set; }

        /// <summary>
        /// Creates the wizard page showing the step of the given view model.
        /// </summary>
        /// <typeparam name="TViewModel">The view model of the wizard step.</typeparam>
        /// <returns>The wizard page.</returns>
        public static Page GetWizardPage<TViewModel>() where TViewModel : ProfileBaseViewModel
        {
            return ViewFactory.CreatePage<TViewModel, WizardPage>();
        }

        /// <summary>
        /// Sets the profile status received with a login.
        /// </summary>
        /// <param name="response">The login response.</param>
        public void SetProfileStatus(LoginResponse response)
        {
            this.ProfileStatus = response.Status;
            this.AfterProfileStatusChanged();
        }

        /// <summary>
        /// Renews the profile status from the service.
        /// </summary>
        /// <returns>The task.</returns>
        public async Task UpdateProfileStatus()
        {
            var response = await Resolver.Resolve<IPersonalProfileService>().GetProfileStatus();
            if (response.Succeeded && response.Entity != null)
            {
                this.ProfileStatus = response.Entity;
                this.AfterProfileStatusChanged();
                // Listeners re-read counters such as unread chats from the renewed status.
                MessagingCenter.Send(this, "BatchMessageChanged");
            }
        }

        /// <summary>
        /// Gets the page the profile status calls for: the start page, the wizard, dating or the menu.
        /// </summary>
        /// <returns>The page.</returns>
        public Page GetStartPage()
        {
            var status = this.ProfileStatus;
            // Checked in order of sign-up: account, profile, profile video. Each later check
            // assumes the earlier ones passed.
            if (status == null || !status.HasAccount)
            {
                return ViewFactory.CreatePage<AppStartViewModel>();
            }

            if (!status.HasProfile)
            {
                return ViewFactory.CreatePage<InstructionViewModel>();
            }

            if (!status.HasProfileVideo)
            {
                return GetWizardPage<PersonalProfileVideoViewModel>();
            }

            // An accepted profile video leads to dating, and one not yet accepted leads to the
            // menu. Both sit in a navigation page.
            return new Pages.NavigationPage(status.IsProfileVideoAccepted
                ? (MainTabPage)ViewFactory.CreatePage<DatingViewModel>(null, true)
                : (MainTabPage)ViewFactory.CreatePage<MainMenuViewModel>());
        }

        /// <summary>
        /// Logs off and shows the start page.
        /// </summary>
        /// <returns>The task.</returns>
        public async Task LogOff()
        {
            var accountService = Resolver.Resolve<IAccountService>();
            await accountService.UpdateIsLoggedIn(new UpdateIsLoggedInRequest { IsLoggedIn = false });
            accountService.Logout();
            if (chatManager != null)
            {
                chatManager.Stop();
            }

            // With the status cleared and the page cache emptied, the next login builds its pages
            // anew instead of reusing the previous account's.
            this.ProfileStatus = null;
            ViewFactory.ClearCache();
            this.MainPage = ViewFactory.CreatePage<AppStartViewModel>();
        }

        /// <summary>
        /// Stops the background synchronisation (while a video is uploaded).
        /// </summary>
        public void DisableSyncing()
        {
            this.syncingEnabled = false;
        }

        /// <summary>
        /// Allows the background synchronisation again.
        /// </summary>
        public void EnableSyncing()
        {
            this.syncingEnabled = true;
        }

        /// <summary>
        /// Prepares the local database, tries the saved login and shows the page its profile status calls for.
        /// </summary>
        protected override async void OnStart()
        {
            base.OnStart();
            try
            {
                await Resolver.Resolve<IUnitOfWork>().Initialize();
                // Without a valid saved token, the start page from the constructor stays.
                if (!Resolver.Resolve<IAccountService>().TryLoginWithToken().Succeeded)
                {
                    return;
                }

                await this.UpdateProfileStatus();
                // A failed status request leaves the status null and the start page shown. The
                // page is replaced on the main thread because the awaits may resume elsewhere.
                if (this.ProfileStatus != null)
                {
                    Device.BeginInvokeOnMainThread(() => this.MainPage = this.GetStartPage());
                }
            }
            catch (Exception ex)
            {
                Logger.Current.Error("Login with the saved token failed.", ex);
            }
        }

        /// <summary>
        /// Synchronises likes, chats and the profile status when the app comes back.
        /// </summary>
        protected override async void OnResume()
        {
            base.OnResume();
            // Nothing is synchronised while syncing is disabled, while logged off, or before a
            // profile exists.
            if (!this.syncingEnabled || this.ProfileStatus == null || this.ProfileStatus.ProfileId == null)
            {
                return;
            }

            await Resolver.Resolve<IProfileService>().SynchronizeLikesAndViewDates();
            await Resolver.Resolve<IChatService>().SynchronizeAvailableChatProfiles();
            await this.UpdateProfileStatus();
        }

        /// <summary>
        /// Connects the chat to the profile and records the conditions agreed with at sign-up.
        /// </summary>
        private void AfterProfileStatusChanged()
        {
            var status = this.ProfileStatus;
            if (status == null)
            {
                return;
            }

            if (status.HasAccount && status.IsAccountVerified && !status.HasAgreedToConditions)
            {
                // Runs in the background. On success the flag is set on this status object so
                // later changes do not ask again. A failure leaves it false, so the next status
                // change tries again.
                Task.Run(async () =>
                {
                    var agreed = await Resolver.Resolve<IAccountService>().AgreeWithConditions();
                    status.HasAgreedToConditions = agreed.Succeeded;
                });
            }

            if (status.ProfileId.HasValue)
            {
                // Not awaited. The manager restarts only when the profile differs or no proxy is
                // held; otherwise it just makes sure the hub handlers are subscribed.
                Task.Run(() => ChatManager.EnsureConnectedWithCorrectProfileId(status.ProfileId.Value));
            }
        }
    }
}
