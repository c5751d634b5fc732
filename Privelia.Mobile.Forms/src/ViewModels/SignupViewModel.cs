/*
 * Drives the sign-up page. Five text properties feed the enablement check of the sign-up command.
 * That command calls the account service and, on success, replaces this modal page with the login
 * page. Every setter goes through SetField, which re-evaluates that check, and SetBusy disables
 * both commands while a call runs. The Facebook command hands a callback to the account service
 * and finishes on the main thread, either showing the error or agreeing to the conditions and
 * making the start page the application's main page.
 */
namespace Privelia.Mobile.Forms.ViewModels
{
    using System.Runtime.CompilerServices;
    using Privelia.Mobile.Forms.Resources;
    using Privelia.Mobile.Services.Contracts;
    using Xamarin.Forms;

    /// <summary>
    /// View model for the sign-up page: an account with e-mail and password, or with Facebook.
    /// </summary>
    public class SignupViewModel : NavigationViewModel
    {
        private readonly IAccountService accountService;

        /// <summary>
        /// Commands are created on first use by their getters and cached here, so each getter
        /// returns the same instance to every binding.
        /// </summary>
        private Command signupCommand;
        private Command signupWithFacebookCommand;
        private Command backCommand;

        /// <summary>
        /// Backing fields written only through SetField, so each change re-evaluates whether
        /// sign-up can run.
        /// </summary>
        private string firstName;
        private string lastName;
        private string emailAddress;
        private string password;
        private string passwordCheck;

        /// <summary>
        /// Initializes a new instance of the <see cref="SignupViewModel"/> class.
        /// </summary>
        /// <param name="accountService">The account service.</param>
        public SignupViewModel(IAccountService accountService)
        {
            this.accountService = accountService;
        }

        /// <summary>
        /// Gets or sets the first name.
        /// </summary>
        public string FirstName
        {
            get { return this.firstName; }
            set { this.SetField(ref this.firstName, value); }
        }

        /// <summary>
        /// Gets or sets the last name.
        /// </summary>
        public string LastName
        {
            get { return this.lastName; }
            set { this.SetField(ref this.lastName, value); }
        }

        /// <summary>
        /// Gets or sets the e-mail address.
        /// </summary>
        public string EmailAddress
        {
            get { return this.emailAddress; }
            set { this.SetField(ref this.emailAddress, value); }
        }

        /// <summary>
        /// Gets or sets the password.
        /// </summary>
        public string Password
        {
            get { return this.password; }
            set { this.SetField(ref this.password, value); }
        }

        /// <summary>
        /// Gets or sets the password typed a second time.
        /// </summary>
        public string PasswordCheck
        {
            get { return this.passwordCheck; }
            set { this.SetField(ref this.passwordCheck, value); }
        }

        /// <summary>
        /// Gets the back command.
        /// </summary>
        public Command BackCommand
        {
            get { return this.backCommand ?? (this.backCommand = new Command(async () => await this.Navigation.PopModalAsync())); }
        }

        /// <summary>
        /// Gets the command that creates the account; on success the login page follows.
        /// </summary>
        public Command SignupCommand
        {
            get
            {
                // Can run only when not busy, all four fields hold more than white space and both
                // passwords are equal. For example, Password "abc1" with PasswordCheck "abc2"
                // keeps the button disabled until they match exactly.
                return this.signupCommand ?? (this.signupCommand = new Command(
                    async () =>
                    {
                        this.SetBusy(true);
                        var response = await this.accountService.CreateAccount(this.EmailAddress, this.Password, this.FirstName, this.LastName);
                        // Busy is cleared before the outcome is handled, so the commands are
                        // enabled again whether the call succeeded or failed.
                        this.SetBusy(false);

                        if (!response.Succeeded)
                        {
                            await this.DisplayServiceResponse(response);
                            return;
                        }

                        // The sign-up page is popped first, so the login page takes its place
                        // instead of stacking above it.
                        await this.Navigation.PopModalAsync();
                        await this.Navigation.PushModalAsync<LoginViewModel>();
                    },
                    () => !this.IsBusy
                        && !string.IsNullOrWhiteSpace(this.FirstName)
                        && !string.IsNullOrWhiteSpace(this.LastName)
                        && !string.IsNullOrWhiteSpace(this.EmailAddress)
                        && !string.IsNullOrWhiteSpace(this.Password)
                        && this.Password == this.PasswordCheck));
            }
        }

        /// <summary>
        /// Gets the command that creates the account with Facebook.
        /// </summary>
        public Command SignupWithFacebookCommand
        {
            get
            {
                return this.signupWithFacebookCommand ?? (this.signupWithFacebookCommand = new Command(
                    () =>
                    {
                        this.SetBusy(true);
                        // Device.BeginInvokeOnMainThread runs the handling on the UI thread, where
                        // the alert is shown and the main page is replaced.
                        this.accountService.CreateFacebookAccount(
                            response => Device.BeginInvokeOnMainThread(async () =>
                            {
                                // A cancelled response shows nothing; only a failure that was not
                                // cancelled shows its error message.
                                if (!response.IsCancelled && !response.Succeeded)
                                {
                                    await this.DisplayAlert(AppResources.OopsTitle, response.ErrorMessage, AppResources.OkButton);
                                }
                                else if (response.Succeeded && !response.IsCancelled)
                                {
                                    await this.accountService.AgreeWithConditions();
                                    // The profile status is set from the response before
                                    // GetStartPage is asked for the page that becomes the new main
                                    // page.
                                    App.CurrentApp.SetProfileStatus(response);
                                    Application.Current.MainPage = App.CurrentApp.GetStartPage();
                                }

                                // Busy is cleared in every branch, cancellation included, so the
                                // commands become usable again.
                                this.SetBusy(false);
                            }),
                            false);
                    },
                    () => !this.IsBusy));
            }
        }

        /// <summary>
        /// The base SetProperty notifies only on a real change, but ChangeCanExecute is called
        /// every time. CallerMemberName passes the calling setter's property name, so each property
        /// raises its own change.
        /// </summary>
        private void SetField(ref string field, string value, [CallerMemberName] string propertyName = null)
        {
            this.SetProperty(ref field, value, propertyName);
            this.SignupCommand.ChangeCanExecute();
        }

        /// <summary>
        /// Both commands are re-queried because both of their can-execute checks read IsBusy.
        /// </summary>
        private void SetBusy(bool busy)
        {
            this.IsBusy = busy;
            this.SignupCommand.ChangeCanExecute();
            this.SignupWithFacebookCommand.ChangeCanExecute();
        }
    }
}
