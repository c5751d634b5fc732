/*
 * Runs the login screen. It holds the email and password the user types and exposes commands for
 * email/password login, Facebook login, password reset and going back. After a successful login it
 * registers for push notifications, marks the account as logged in, identifies the user to
 * Insights and swaps the app's main page. Each command is built lazily on first access and cached
 * in its field. IsBusy is the state the two login commands share: UpdateStateChange re-evaluates
 * both of them whenever IsBusy changes, and the EmailAddress and Password setters re-evaluate
 * LoginCommand.
 */
namespace Privelia.Mobile.Forms.ViewModels
{
    using Privelia.Mobile.Forms.Resources;
    using Privelia.Mobile.Model;
    using Privelia.Mobile.Services.Contracts;
    using Privelia.Service.Domain.Messages;
    using System;
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using Xamarin.Forms;

    /// <summary>
    /// View model for the Login page.
    /// </summary>
    public class LoginViewModel : NavigationViewModel
    {
        /// <summary>
        /// Used by the login commands, by the confirmation email resend and by the post-login
        /// steps.
        /// </summary>
        private readonly IAccountService accountService;
        private readonly IPushNotificationService pushNotificationService;

        private Command resetPassword;
        private Command loginCommand;
        private Command loginWithFacebookCommand;
        private Command backCommand;

        private string emailAddress;
        private string password;

        /// <summary>
        /// Initializes a new instance of the <see cref="LoginViewModel"/> class.
        /// </summary>
        /// <param name="accountService">The account service.</param>
        /// <param name="accountCacheService">The account cache service.</param>
        /// <param name="pushNotificationService">The push notification service.</param>
        public LoginViewModel(
            IAccountService accountService, 
            ILocalAccountCacheService accountCacheService,
            IPushNotificationService pushNotificationService)
        {
            this.accountService = accountService;
            this.pushNotificationService = pushNotificationService;

            // The cached account details are used only to prefill the email. A null result leaves
            // the field empty.
            AccountDetails accountDetails = accountCacheService.GetCurrentAccountDetails();

            if (accountDetails != null)
            {
                // Set username if account is found and account isn't a facebook account(in case the user has tried to log in with facebook before,
                // but ended up in the navigation structure for logging in using an email and password.
                if (!accountDetails.IsFacebookAccount)
                {
                    this.EmailAddress = accountDetails.EmailAddress;
                }
            }
        }

        /// <summary>
        /// Gets or sets the Email address.
        /// </summary>
        /// <value>
        /// The Email address.
        /// </value>
        public string EmailAddress
        {
            get
            {
                return this.emailAddress;
            }

            set
            {
                this.SetProperty(ref this.emailAddress, value);
                this.LoginCommand.ChangeCanExecute();
            }
        }

        /// <summary>
        /// Gets or sets the password.
        /// </summary>
        /// <value>
        /// The password.
        /// </value>
        public string Password
        {
            get
            {
                return this.password;
            }

            set
            {
                this.SetProperty(ref this.password, value);
                // Mirrors the EmailAddress setter: every change to the password re-evaluates
                // whether login is allowed.
                this.LoginCommand.ChangeCanExecute();
            }
        }

        /// <summary>
        /// Gets the back command.
        /// </summary>
        /// <value>
        /// The back command.
        /// </value>
        public Command BackCommand
        {
            get
            {
                // The ?? assignment creates the command once and returns the same instance on
                // every later read, so bindings and ChangeCanExecute calls all target one object.
                return this.backCommand ?? (this.backCommand = new Command(
                    async () =>
                    {
                        await this.Navigation.PopModalAsync();
                    },
                    () => 
                    {
                        return true;
                    }));
            }
        }

        /// <summary>
        /// Gets the reset password command.
        /// </summary>
        /// <value>
        /// The reset password command.
        /// </value>
        public Command ResetPassword
        {
            get
            {
                return this.resetPassword ?? (this.resetPassword = new Command(
                    async () =>
                    {
                        // The flag and ChangeCanExecute disable the command while the modal push
                        // is awaited, so a second tap cannot open a second reset page. Both are
                        // restored once the push completes.
                        this.IsCommandExecuting = true;
                        this.ResetPassword.ChangeCanExecute();
                        await this.Navigation.PushModalAsync<ResetPasswordViewModel>();
                        this.IsCommandExecuting = false;
                        this.ResetPassword.ChangeCanExecute();
                    },
                    () => 
                    {
                        return !this.IsCommandExecuting;
                    }));
            }
        }

        /// <summary>
        /// Gets the login with facebook command.
        /// </summary>
        /// <value>
        /// The login with facebook command.
        /// </value>
        public Command LoginWithFacebookCommand
        {
            get
            {
                // The action itself is synchronous. The login outcome arrives later through the
                // callback given to LoginWithFacebook, which handles cancel, success and failure
                // separately and clears IsBusy on each path.
                return this.loginWithFacebookCommand ?? (this.loginWithFacebookCommand = new Command(
                    (() =>
                        {
                            this.IsBusy = true;

                            // IsBusy is now true, so both login commands report they cannot
                            // execute until the callback clears it.
                            this.UpdateStateChange();

                            this.accountService.LoginWithFacebook(
                                async response =>
                                {
                                    // A cancelled attempt only re-enables the commands and shows
                                    // nothing to the user.
                                    if (response.IsCancelled)
                                    {
                                        this.IsBusy = false;

                                        this.UpdateStateChange();

                                        return;
                                    }

                                    if (response.Succeeded)
                                    {
                                        // Success is handed to the main thread before IsBusy is
                                        // cleared and AfterSuccess swaps the page.
                                        Device.BeginInvokeOnMainThread(async () =>
                                        {
                                            this.IsBusy = false;

                                            this.UpdateStateChange();

                                            if (response.Succeeded)
                                            {
                                                await this.AfterSuccess(response);
                                            }
                                            else
                                            {
                                                await this.DisplayServiceResponse(response);
                                            }
                                        });                                        
                                    }
                                    else
                                    {
                                        // On failure the service's error text is shown first.
                                        // IsBusy is cleared only after the alert is dismissed, so
                                        // the login buttons stay disabled while it is open.
                                        await this.DisplayAlert(
                                            AppResources.OopsTitle,
                                            response.ErrorMessage,
                                            AppResources.OkButton);

                                        this.IsBusy = false;

                                        this.UpdateStateChange();
                                    }
                                });
                        }),
                    () =>
                        {
                            return !this.IsBusy;
                        }));
            }
        }

        /// <summary>
        /// Gets the login command.
        /// </summary>
        /// <value>
        /// The login command.
        /// </value>
        public Command LoginCommand
        {
            get
            {
                return this.loginCommand ?? (this.loginCommand = new Command(
                    async () =>
                    {
                        this.IsBusy = true;

                        this.UpdateStateChange();

                        // Awaits the service using the current field values. The handling below is
                        // then queued onto the main thread, which clears IsBusy before any dialog
                        // or navigation.
                        LoginResponse response = await this.accountService.Login(this.EmailAddress, this.Password);

                        Device.BeginInvokeOnMainThread(async () =>
                        {
                            this.IsBusy = false;

                            this.UpdateStateChange();

                            if (response.Succeeded)
                            {
                                await this.AfterSuccess(response); 
                            }
                            else
                            {
                                // A response with a Status that says the account is unverified
                                // gets its own prompt offering to resend the confirmation email. A
                                // null Status, or a verified account, falls through to the generic
                                // response display.
                                if (response.Status != null && !response.Status.IsAccountVerified)
                                {
                                    var result = await this.DisplayAlert(
                                    AppResources.AccountNotConfirmedAlertTitle, 
                                    AppResources.AccountNotConfirmedAlertMessage, 
                                    AppResources.YesButton, 
                                    AppResources.NoButton);

                                    if (result)
                                    {
                                        // The ServiceResponse returned by the resend is not
                                        // inspected here, so the user sees no result message from
                                        // this path.
                                        await this.ResendAccountConfirmationEmail();
                                    }
                                }
                                else
                                {
                                    await this.DisplayServiceResponse(response);
                                }
                            }
                        });
                    },
                    () => 
                        {
                            // All three conditions must hold. Whitespace-only input counts as
                            // blank, so "   " keeps login disabled.
                            return !string.IsNullOrWhiteSpace(this.EmailAddress) && !string.IsNullOrWhiteSpace(this.Password) && !this.IsBusy;
                        }));
            }
        }

        /// <summary>
        /// Resends the account confirmation email.
        /// </summary>
        /// <returns>A task.</returns>
        public async Task<ServiceResponse> ResendAccountConfirmationEmail()
        {
            // Sends the address currently in EmailAddress, not the one used by a previous login
            // attempt, and returns the service's response unchanged.
            ServiceResponse response = await this.accountService.ResendAccountConfirmationEmail(this.EmailAddress);

            return response;
        }

        /// <summary>
        /// After either facebook or email/password login, restarts the app navigation structure to the appropriate start page.
        /// </summary>
        /// <param name="response">The login response.</param>
        /// <returns>Task.</returns>
        private async Task AfterSuccess(LoginResponse response)
        {
            // Callers already check Succeeded. This guard makes a failed response do nothing
            // rather than navigate away.
            if (!response.Succeeded)
            {
                return;
            }

            // Push registration needs a profile id. Without one, and on platforms other than iOS
            // and Android, it is skipped. On iOS it is queued to the main thread and not awaited;
            // on Android it runs on a thread-pool task that is awaited before continuing.
            if (response.Status != null && response.Status.ProfileId.HasValue)
            {
                if (Device.OS == TargetPlatform.iOS)
                {
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        this.pushNotificationService.RegisterToPushNotificationHub(response.Status.ProfileId.Value);
                    });
                }
                else if (Device.OS == TargetPlatform.Android)
                {
                    await Task.Run(() =>
                    {
                        this.pushNotificationService.RegisterToPushNotificationHub(response.Status.ProfileId.Value);
                    });
                }
            }

            // Records the logged-in state with the account service. The returned result is not
            // checked, so a failure here does not stop navigation.
            await this.accountService.UpdateIsLoggedIn(
                new UpdateIsLoggedInRequest
                {
                    IsLoggedIn = true
                });

            // Stores the login response on the app before the start page is chosen at the end of
            // this method.
            App.CurrentApp.SetProfileStatus(response);

            Dictionary<string, string> insightCredentials = null;

            // Stays this placeholder unless account information is fetched successfully below.
            string username = "Unique User information";

            // Insights identification happens only when a Status is present. AccountID is always
            // included; name and account type are added only when GetAccountInformation succeeds,
            // otherwise the placeholder username is sent with just the AccountID entry.
            if (response.Status != null)
            {
                insightCredentials = new Dictionary<string, string>();
                insightCredentials.Add("AccountID", response.Status.AccountId.ToString());

                EntityResponse<Service.Domain.Model.AccountDto> accountResponse = await this.accountService.GetAccountInformation();

                if (accountResponse.Succeeded)
                {
                    username = accountResponse.Entity.EmailAddress;

                    insightCredentials.Add("User name", string.Format("{0} {1}", accountResponse.Entity.FirstName, accountResponse.Entity.LastName));
                    insightCredentials.Add("Accounttype", accountResponse.Entity.AccountType.ToString());
                }

                Xamarin.Insights.Identify(username, insightCredentials);
            }

            // Replacing MainPage discards the modal login navigation, so the user cannot go back
            // to this screen.
            Application.Current.MainPage = App.CurrentApp.GetStartPage();
        }

        /// <summary>
        /// Updates the state change.
        /// </summary>
        private void UpdateStateChange()
        {
            // Both predicates read IsBusy, so both are refreshed together. Reading the properties
            // also creates either command if it has not been built yet.
            this.LoginCommand.ChangeCanExecute();
            this.LoginWithFacebookCommand.ChangeCanExecute();
        }
    }
}
