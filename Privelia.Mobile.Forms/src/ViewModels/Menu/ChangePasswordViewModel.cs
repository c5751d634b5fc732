namespace Privelia.Mobile.Forms.ViewModels.Menu
{
    using System.Runtime.CompilerServices;
    using Privelia.Mobile.Forms.Resources;
    using Privelia.Mobile.Services.Contracts;
    using Privelia.Service.Domain.Messages;
    using Xamarin.Forms;

    /// <summary>
    /// View model for the page that changes the password of the logged in account.
    /// </summary>
    public class ChangePasswordViewModel : NavigationViewModel
    {
        private readonly IAccountService accountService;

        private string oldPassword;
        private string newPassword;
        private string newPasswordCheck;
        private Command changePasswordCommand;

        /// <summary>
        /// Initializes a new instance of the <see cref="ChangePasswordViewModel"/> class.
        /// </summary>
        /// <param name="accountService">The account service.</param>
        public ChangePasswordViewModel(IAccountService accountService)
        {
            this.accountService = accountService;
            this.Title = AppResources.ChangePasswordMenuItem;
        }

        /// <summary>
        /// Gets or sets the current password.
        /// </summary>
        public string OldPassword
        {
            get { return this.oldPassword; }
            // All three fields go through SetField, so any edit re-evaluates
            // ChangePasswordCommand.
            set { this.SetField(ref this.oldPassword, value); }
        }

        /// <summary>
        /// Gets or sets the new password.
        /// </summary>
        public string NewPassword
        {
            get { return this.newPassword; }
            set { this.SetField(ref this.newPassword, value); }
        }

        /// <summary>
        /// Gets or sets the new password typed a second time.
        /// </summary>
        public string NewPasswordCheck
        {
            get { return this.newPasswordCheck; }
            set { this.SetField(ref this.newPasswordCheck, value); }
        }

        /// <summary>
        /// Gets the command that changes the password and goes back.
        /// </summary>
        public Command ChangePasswordCommand
        {
            get
            {
                return this.changePasswordCommand ?? (this.changePasswordCommand = new Command(
                    async () =>
                    {
                        // Disabled while the request runs, so the form cannot be submitted twice.
                        this.IsBusy = true;
                        this.ChangePasswordCommand.ChangeCanExecute();
                        var response = await this.accountService.ChangePassword(
                            new ChangePasswordRequest { OldPassword = this.OldPassword, NewPassword = this.NewPassword });
                        this.IsBusy = false;
                        this.ChangePasswordCommand.ChangeCanExecute();

                        if (response.Succeeded)
                        {
                            // Goes back only on success. On failure the page stays open with the
                            // typed values.
                            await this.Navigation.PopAsync();
                        }
                        else
                        {
                            await this.DisplayServiceResponse(response);
                        }
                    },
                    () => !this.IsBusy
                        && !string.IsNullOrWhiteSpace(this.OldPassword)
                        && !string.IsNullOrWhiteSpace(this.NewPassword)
                        && this.NewPassword == this.NewPasswordCheck));
            }
        }

        /// <summary>
        /// CallerMemberName supplies the calling property's name for the change notification.
        /// </summary>
        private void SetField(ref string field, string value, [CallerMemberName] string propertyName = null)
        {
            this.SetProperty(ref field, value, propertyName);
            this.ChangePasswordCommand.ChangeCanExecute();
        }
    }
}
