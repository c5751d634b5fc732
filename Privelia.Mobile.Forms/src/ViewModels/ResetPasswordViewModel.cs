namespace Privelia.Mobile.Forms.ViewModels
{
    using Privelia.Mobile.Services.Contracts;
    using Xamarin.Forms;

    /// <summary>
    /// View model for the page that resets a forgotten password.
    /// </summary>
    public class ResetPasswordViewModel : NavigationViewModel
    {
        private readonly IAccountService accountService;

        private Command resetPasswordCommand;
        private Command backCommand;

        private string emailAddress;

        /// <summary>
        /// Initializes a new instance of the <see cref="ResetPasswordViewModel"/> class.
        /// </summary>
        /// <param name="accountService">The account service.</param>
        public ResetPasswordViewModel(IAccountService accountService)
        {
            this.accountService = accountService;
        }

        /// <summary>
        /// Gets or sets the e-mail address of the account.
        /// </summary>
        public string EmailAddress
        {
            get
            {
                return this.emailAddress;
            }

            set
            {
                this.SetProperty(ref this.emailAddress, value);
                // The reset command depends on the address, so its can-execute state is
                // re-evaluated on each edit.
                this.ResetPasswordCommand.ChangeCanExecute();
            }
        }

        /// <summary>
        /// Gets the back command.
        /// </summary>
        public Command BackCommand
        {
            get { return this.backCommand ?? (this.backCommand = new Command(async () => await this.Navigation.PopModalAsync())); }
        }

        /// <summary>
        /// Gets the command that asks the service to reset the password; on success the login page shows again.
        /// </summary>
        public Command ResetPasswordCommand
        {
            get
            {
                // Runs only when not busy and when the address has non-whitespace text.
                return this.resetPasswordCommand ?? (this.resetPasswordCommand = new Command(
                    async () =>
                    {
                        this.IsBusy = true;
                        this.ResetPasswordCommand.ChangeCanExecute();
                        var response = await this.accountService.ForgotPassword(this.EmailAddress);
                        this.IsBusy = false;
                        // Re-enabled before the result is handled, so after a failure the user can
                        // retry right away.
                        this.ResetPasswordCommand.ChangeCanExecute();

                        if (response.Succeeded)
                        {
                            // On success this modal page is popped, showing the page beneath it
                            // again.
                            await this.Navigation.PopModalAsync();
                        }
                        else
                        {
                            await this.DisplayServiceResponse(response);
                        }
                    },
                    () => !this.IsBusy && !string.IsNullOrWhiteSpace(this.EmailAddress)));
            }
        }
    }
}
