/*
 * Wraps the account connector for registration, login, Facebook sign-in, password and account
 * operations, and for diagnostics and feedback uploads. Most methods catch
 * NoInternetConnectionException and any other exception, log them, and return a failed response
 * with a localized message instead of throwing. After a successful registration or login, the code
 * syncs a single cached account record through the local cache service. When a different user
 * signs in, it first wipes local data through the unit of work. Logout keeps that record but
 * clears its token, so TryLoginWithToken can no longer reuse it.
 */
using System;
using System.Diagnostics;
using System.Threading;
using System.Threading.Tasks;
using Privelia.Mobile.Connectors.Contracts;
using Privelia.Mobile.Exceptions;
using Privelia.Mobile.Model;
using Privelia.Mobile.Services.Contracts;
using Privelia.Service.Domain;
using Privelia.Service.Domain.Messages;
using Privelia.Service.Domain.Model;
using XLabs.Ioc;
using XLabs.Platform.Device;
using Privelia.Mobile.Data.Contracts;

namespace Privelia.Mobile.Services
{
    /// <summary>
    /// Preserve with Conditional set to false keeps the whole class through linker trimming even
    /// when nothing references it directly.
    /// </summary>
    [Preserve(Conditional = false)]
    public class AccountService : IAccountService
    {
        /// <summary>
        /// Performs every remote account call; all server results and failures come from here.
        /// </summary>
        private readonly IAccountConnector accountConnector;
        /// <summary>
        /// Holds the one cached account record that registration, login, token login and logout
        /// read and overwrite.
        /// </summary>
        private readonly ILocalAccountCacheService localAccountCacheService;
        /// <summary>
        /// Used only for DeleteLocalData, which runs when the signed-in user differs from the
        /// cached one.
        /// </summary>
        private readonly IUnitOfWork unitOfWork;


        /// <summary>
        /// Stores the three dependencies as given, with no null checks.
        /// </summary>
        public AccountService(IAccountConnector accountConnector, ILocalAccountCacheService localAccountCacheService, IUnitOfWork unitOfWork)
        {
            this.accountConnector = accountConnector;
            this.localAccountCacheService = localAccountCacheService;
            this.unitOfWork = unitOfWork;
        }

        /// <summary>
        /// Caches a record built from the arguments and the server id, without an authentication
        /// token, and only when the server reports success. The connector's response is returned
        /// unchanged in both cases.
        /// </summary>
        public async Task<EntityResponse<AccountDto>> CreateAccount(string emailAddress, string password, string firstname, string lastname)
        {
            try
            {
                EntityResponse<AccountDto> response = await accountConnector.CreateAccount(new RegistrationRequest { EmailAddress = emailAddress, Password = password, FirstName = firstname, LastName = lastname });
                if (response.Succeeded)
                {
                    var newAccountDetails = new AccountDetails
                    {
                        Id = response.Entity.Id,
                        EmailAddress = emailAddress,
                        FirstName = firstname,
                        LastName = lastname,
                        IsFacebookAccount = false,
                        UserId = response.Entity.Id.ToString()
                    };

                    var existingAccountDetails = localAccountCacheService.GetCurrentAccountDetails();
                    // Ordinal, case-sensitive comparison, unlike HandleLogin; a cached "42"
                    // against new id 42 counts as the same user, so local data is kept.
                    if (existingAccountDetails != null && existingAccountDetails.UserId != newAccountDetails.UserId)
                    {
                        // Runs before the new record is saved, so the wipe comes first and the new
                        // details are written afterwards.
                        await unitOfWork.DeleteLocalData();
                    }

                    localAccountCacheService.SaveAccountDetails(newAccountDetails);
                }

                return response;
            }
            catch (NoInternetConnectionException e)
            {
                Logger.Current.Error("No internet connection", e);
                return new EntityResponse<AccountDto>(new ServiceResponse { ErrorMessage = GlobalResources.ErrorMessages.NoInternetConnectivity });
            }
            catch (Exception ex)
            {
                Logger.Current.Error("CreateAccount error", ex);
                return new EntityResponse<AccountDto>(new ServiceResponse { ErrorMessage = GlobalResources.ErrorMessages.AccountService_Something_went_wrong_creating_your_account });
            }
        }

        public async Task<LoginResponse> Login(string username, string password)
        {
            try
            {
                // ConfigureAwait(false) lets HandleLogin and its cache writes continue off the
                // caller's synchronization context.
                LoginResponse response = await accountConnector.Login(new LoginRequest { EmailAddress = username, Password = password }).ConfigureAwait(false);
                // Any failure inside HandleLogin lands in the general catch. The caller then gets
                // the generic error even though the server login itself succeeded.
                await HandleLogin(response, false);
                return response;
            }
            catch (NoInternetConnectionException e)
            {
                Logger.Current.Error("No internet connection", e);
                return new LoginResponse { ErrorMessage = GlobalResources.ErrorMessages.NoInternetConnectivity };
            }
            catch (Exception ex)
            {
                // The username is passed as a format argument, so it appears in the log entry.
                Logger.Current.Error("Login failed for username {0}", ex, username);
                return new LoginResponse { ErrorMessage = GlobalResources.ErrorMessages.Something_went_wrong };
            }
        }

        /// <summary>
        /// Callback-based. The connector invokes the async lambda, which finishes the cache update
        /// before passing the same response object on to the caller's callback.
        /// </summary>
        public void CreateFacebookAccount(Action<FacebookLoginResponse> response, bool rerequestPermissions)
        {
            accountConnector.CreateFacebookAccount(async r =>
            {
                await HandleFacebookLogin(r);
                // Runs after HandleFacebookLogin, so the callback sees any ErrorMessage that
                // method set.
                response.Invoke(r);
            }, rerequestPermissions);
        }

        /// <summary>
        /// Same flow as CreateFacebookAccount, without the permission re-request flag.
        /// </summary>
        public void LoginWithFacebook(Action<FacebookLoginResponse> response)
        {
            accountConnector.LoginWithFacebook(async r =>
            {
                await HandleFacebookLogin(r);
                response.Invoke(r);
            });
        }

        /// <summary>
        /// Pure pass-through of the connector's response; nothing local changes.
        /// </summary>
        public async Task<ServiceResponse> ForgotPassword(string username)
        {
            try
            {
                ServiceResponse response = await accountConnector.ForgotPassword(new ForgotPasswordRequest
                {
                    EmailAddress = username,
                });
                return response;
            }
            catch (NoInternetConnectionException e)
            {
                Logger.Current.Error("No internet connection", e);
                return new ServiceResponse { ErrorMessage = GlobalResources.ErrorMessages.NoInternetConnectivity };
            }
            catch (Exception ex)
            {
                Logger.Current.Error("ForgotPassword error", ex);
                return new ServiceResponse { ErrorMessage = GlobalResources.ErrorMessages.Something_went_wrong };
            }
        }

        /// <summary>
        /// Answers from the connector alone; the cached record is not consulted, and exceptions are
        /// not caught.
        /// </summary>
        public bool IsLoggedIn()
        {
            return accountConnector.IsLoggedIn();
        }

        /// <summary>
        /// Synchronous. It replays the cached UserId and token against the connector and returns a
        /// failure when no record has been cached.
        /// </summary>
        public ServiceResponse TryLoginWithToken()
        {
            try
            {
                var accountDetails = localAccountCacheService.GetCurrentAccountDetails();
                if (accountDetails == null)
                {
                    return new ServiceResponse("Not logged in before.");
                }

                // After Logout the cached token is null, and it is still passed to the connector
                // as is.
                return accountConnector.LoginWithToken(accountDetails.UserId, accountDetails.AuthenticationToken);
            }
            catch (NoInternetConnectionException e)
            {
                Logger.Current.Error("No internet connection", e);
                return new ServiceResponse { ErrorMessage = GlobalResources.ErrorMessages.NoInternetConnectivity };
            }
            catch (Exception ex)
            {
                Logger.Current.Error("TryLoginWithToken failed", ex);
                return new ServiceResponse(GlobalResources.ErrorMessages.Something_went_wrong);
            }
        }

        /// <summary>
        /// Calls the connector logout first, then nulls only the token and keeps the rest of the
        /// record. A later login by the same user therefore takes the refresh path in HandleLogin
        /// and keeps local data. Any failure, including a missing cached record, is only logged and
        /// never reaches the caller.
        /// </summary>
        public void Logout()
        {
            try
            {
                accountConnector.Logout();
                var currentAccountDetails = localAccountCacheService.GetCurrentAccountDetails();
                currentAccountDetails.AuthenticationToken = null;
                localAccountCacheService.SaveAccountDetails(currentAccountDetails);
            }
            catch (Exception ex)
            {
                Logger.Current.Error("Logout failed.", ex);
            }
        }

        /// <summary>
        /// Pass-through with the usual exception-to-response mapping.
        /// </summary>
        public async Task<ServiceResponse> AgreeWithConditions()
        {
            try
            {
                var serviceResult = await accountConnector.AgreeWithConditions();
                return serviceResult;
            }
            catch (NoInternetConnectionException e)
            {
                Logger.Current.Error("No internet connection", e);
                return new ServiceResponse { ErrorMessage = GlobalResources.ErrorMessages.NoInternetConnectivity };
            }
            catch (Exception ex)
            {
                Logger.Current.Error("AgreeWithConditions failed", ex);
                return new ServiceResponse { ErrorMessage = GlobalResources.ErrorMessages.Something_went_wrong };
            }
        }

        /// <summary>
        /// Reuses LoginRequest with only EmailAddress set as the request body.
        /// </summary>
        public async Task<ServiceResponse> ResendAccountConfirmationEmail(string emailAddress)
        {
            try
            {
                var serviceResult = await accountConnector.ResendAccountConfirmationEmail(new LoginRequest { EmailAddress = emailAddress });
                return serviceResult;
            }
            catch (NoInternetConnectionException e)
            {
                Logger.Current.Error("No internet connection", e);
                return new ServiceResponse { ErrorMessage = GlobalResources.ErrorMessages.NoInternetConnectivity };
            }
            catch (Exception ex)
            {
                Logger.Current.Error("ResendAccountConfirmationEmail failed", ex);
                return new ServiceResponse { ErrorMessage = GlobalResources.ErrorMessages.Something_went_wrong };
            }
        }

        /// <summary>
        /// The device values are resolved before the try block, so a resolver failure propagates to
        /// the caller instead of becoming an error response. IDevice is resolved once per property.
        /// </summary>
        public async Task<ServiceResponse> UploadDiagnostics(string diagnosticsFile, Action<double> progressCallback, CancellationTokenSource uploadCancellationToken)
        {
            string FirmwareVersion = Resolver.Resolve<IDevice>().FirmwareVersion;
            string HardwareVersion = Resolver.Resolve<IDevice>().HardwareVersion;
            string ID = Resolver.Resolve<IDevice>().Id;
            string Manufacturer = Resolver.Resolve<IDevice>().Manufacturer;
            string Name = Resolver.Resolve<IDevice>().Name;

            try
            {
                // Progress reporting and cancellation are handled by the connector through the
                // callback and token source passed here.
                return await accountConnector.UploadDiagnostics(diagnosticsFile, ID, FirmwareVersion, HardwareVersion, Manufacturer, Name, progressCallback, uploadCancellationToken);
            }
            catch (NoInternetConnectionException e)
            {
                Logger.Current.Error("No internet connection", e);
                return new ServiceResponse { ErrorMessage = GlobalResources.ErrorMessages.NoInternetConnectivity };
            }
            catch (Exception ex)
            {
                Logger.Current.Error("UploadDiagnostics failed", ex);
                return new ServiceResponse { ErrorMessage = GlobalResources.ErrorMessages.Something_went_wrong };
            }
        }

        /// <summary>
        /// Deletes the account on the server only; the cached record and local data are left
        /// untouched.
        /// </summary>
        public async Task<ServiceResponse> DeleteAccount()
        {
            try
            {
                return await accountConnector.DeleteAccount();
            }
            catch (NoInternetConnectionException e)
            {
                Logger.Current.Error("No internet connection", e);
                return new ServiceResponse(GlobalResources.ErrorMessages.NoInternetConnectivity);
            }
            catch (Exception ex)
            {
                Logger.Current.Error("DeleteAccount went wrong", ex);
                return new ServiceResponse(GlobalResources.ErrorMessages.Something_went_wrong);
            }
        }

        /// <summary>
        /// Returns fresh server details without writing them into the local cache.
        /// </summary>
        public async Task<EntityResponse<AccountDto>> GetAccountInformation()
        {
            try
            {
                return await accountConnector.GetAccountDetails();
            }
            catch (NoInternetConnectionException e)
            {
                Logger.Current.Error("No internet connection", e);
                return new EntityResponse<AccountDto>(GlobalResources.ErrorMessages.NoInternetConnectivity);
            }
            catch (Exception ex)
            {
                Logger.Current.Error("DeleteAccount went wrong", ex);
                return new EntityResponse<AccountDto>(GlobalResources.ErrorMessages.Something_went_wrong);
            }
        }

        /// <summary>
        /// Unlike most methods here, this and the next two have no try/catch. Connector exceptions,
        /// including NoInternetConnectionException, surface to the caller as a faulted task.
        /// </summary>
        public Task<ServiceResponse> SendGeneralFeedback(string feedback)
        {
            return accountConnector.SendGeneralFeedback(new UserFeedbackRequest { Message = feedback });
        }

        public Task<ServiceResponse> SendBugFeedback(string feedback)
        {
            return accountConnector.SendBugFeedback(new UserFeedbackRequest { Message = feedback });
        }

        public Task<ServiceResponse> UpdateIsLoggedIn(UpdateIsLoggedInRequest updateIsLoggedInRequest)
        {
            return accountConnector.UpdateIsLoggedIn(updateIsLoggedInRequest);
        }

        public async Task<ServiceResponse> ChangePassword(ChangePasswordRequest changePasswordRequest)
        {
            try
            {
                return await accountConnector.ChangePassword(changePasswordRequest);
            }
            catch (NoInternetConnectionException e)
            {
                Logger.Current.Error("No internet connection", e);
                return new ServiceResponse(GlobalResources.ErrorMessages.NoInternetConnectivity);
            }
            catch (Exception ex)
            {
                Logger.Current.Error("ChangePassword went wrong", ex);
                return new ServiceResponse(GlobalResources.ErrorMessages.Something_went_wrong);
            }
        }

        /// <summary>
        /// Acts only on responses that succeeded and were not cancelled. Handling errors are not
        /// thrown; they are written into the response's ErrorMessage, which is the same object the
        /// caller's callback receives.
        /// </summary>
        private async Task HandleFacebookLogin(FacebookLoginResponse response)
        {
            if (response.Succeeded && !response.IsCancelled)
            {
                try
                {
                    await HandleLogin(response, true);
                }
                catch (Exception ex)
                {
                    Logger.Current.Error("Facebook login handling failed", ex);
                    response.ErrorMessage = GlobalResources.ErrorMessages.Something_went_wrong;
                }
            }
        }

        /// <summary>
        /// Does nothing unless the login succeeded, then picks one of three paths. With no cached
        /// record it builds one from server details. If the cached UserId is null or belongs to
        /// another user, it wipes local data and then builds a new record. For the same user it
        /// refreshes the existing record in place.
        /// </summary>
        private async Task HandleLogin(LoginResponse response, bool isFacebookAccount)
        {
            if (response.Succeeded)
            {
                var currentAccountDetails = localAccountCacheService.GetCurrentAccountDetails();
                if (currentAccountDetails != null)
                {
                    // Matching is case-insensitive under the current culture, so a cached "ABC"
                    // and a login for "abc" count as the same user and no data is wiped.
                    if (currentAccountDetails.UserId == null || !currentAccountDetails.UserId.Equals(response.UserId, StringComparison.CurrentCultureIgnoreCase))
                    {
                        await unitOfWork.DeleteLocalData();
                        await CreateSettings(response, isFacebookAccount);
                    }
                    else
                    {
                        // The refresh is best effort: if fetching details fails, the old name and
                        // email stay, but the new token and Facebook flag are still saved.
                        var accountDetailsResponse = await accountConnector.GetAccountDetails();
                        if (accountDetailsResponse.Succeeded)
                        {
                            currentAccountDetails.EmailAddress = accountDetailsResponse.Entity.EmailAddress;
                            currentAccountDetails.FirstName = accountDetailsResponse.Entity.FirstName;
                            currentAccountDetails.LastName = accountDetailsResponse.Entity.LastName;
                        }

                        currentAccountDetails.AuthenticationToken = response.AuthenticationToken;
                        currentAccountDetails.IsFacebookAccount = isFacebookAccount;
                        localAccountCacheService.SaveAccountDetails(currentAccountDetails);
                    }
                }
                else
                {
                    await CreateSettings(response, isFacebookAccount);
                }
            }
        }

        /// <summary>
        /// Builds a fresh record from server details plus the login response's UserId and token. If
        /// the details fetch fails, no new record is written, so this login's token is not cached
        /// for TryLoginWithToken.
        /// </summary>
        private async Task CreateSettings(LoginResponse response, bool isFacebookAccount)
        {
            var accountDetailsResponse = await accountConnector.GetAccountDetails();
            if (accountDetailsResponse.Succeeded)
            {
                var accountDetails = new AccountDetails
                {
                    Id = accountDetailsResponse.Entity.Id,
                    EmailAddress = accountDetailsResponse.Entity.EmailAddress,
                    FirstName = accountDetailsResponse.Entity.FirstName,
                    LastName = accountDetailsResponse.Entity.LastName,
                    UserId = response.UserId,
                    AuthenticationToken = response.AuthenticationToken,
                    IsFacebookAccount = isFacebookAccount
                };
                localAccountCacheService.SaveAccountDetails(accountDetails);
            }
        }
    }
}
