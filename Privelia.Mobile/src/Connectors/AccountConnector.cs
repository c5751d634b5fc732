/*
 * Wraps the account endpoints of the backend service behind IAccountConnector, handing every HTTP
 * call and session operation to the injected IConnectorClient. Most methods share one pattern:
 * call InvokeApiAsync with a relative route and an optional request body, and turn a
 * NoInternetConnectionException or any other exception into a logged error and a response carrying
 * an ErrorMessages text, so callers read failures from the returned object instead of catching
 * them. Login, the Facebook and token logins, Logout and IsLoggedIn pass straight through to the
 * client without this wrapping. UploadDiagnostics is the only method that uses ILocalFileService;
 * it streams a file, runs a simulated progress loop beside the request and cancels the caller's
 * token source when it ends.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Privelia.Mobile.Connectors.Contracts;
using Privelia.Mobile.Exceptions;
using Privelia.Mobile.GlobalResources;
using Privelia.Mobile.Model;
using Privelia.Mobile.Services.Contracts;
using Privelia.Service.Domain;
using Privelia.Service.Domain.Messages;
using Privelia.Service.Domain.Model;
using XLabs.Ioc;
using XLabs.Platform.Device;
using XLabs.Platform.Services;

namespace Privelia.Mobile.Connectors
{
    /// <summary>
    ///   Connector to handle account interactions.
    /// </summary>
    [Preserve(Conditional = false)]
    public class AccountConnector : IAccountConnector
    {
        /// <summary>
        /// Every network call and all session state (login, logout, the current service user) go
        /// through this client; the connector itself adds only routes, request types and error
        /// mapping.
        /// </summary>
        private readonly IConnectorClient client;
        /// <summary>
        /// Used only by UploadDiagnostics, to open the diagnostics file as a stream for the upload
        /// body.
        /// </summary>
        private readonly ILocalFileService localFileService;

        /// <summary>
        /// Initializes a new instance of the <see cref="AccountConnector"/> class.
        /// </summary>
        /// <param name="client">The connector client.</param>
        /// <param name="localFileService">The local file service.</param>
        public AccountConnector(IConnectorClient client, ILocalFileService localFileService)
        {
            // Dependencies are stored as given with no checks, so a missing one shows up only at
            // the first call that uses it.
            this.client = client;
            this.localFileService = localFileService;
        }

        /// <summary>
        ///   Agree with conditions.
        /// </summary>
        /// <returns>Service Response.</returns>
        public async Task<ServiceResponse> AgreeWithConditions()
        {
            // The specific NoInternetConnectionException catch has to come before the general
            // Exception catch, because C# rejects a catch clause that an earlier one already
            // covers; each wrapped method keeps this order.
            try
            {
                // No request body is sent; the route alone selects the operation, and the client's
                // deserialized ServiceResponse is returned as is.
                return await client.InvokeApiAsync<ServiceResponse>("accounts/agreewithconditions");
            }
            catch (NoInternetConnectionException)
            {
                Logger.Current.Error("AgreeWithConditions No internet connectivity");
                // Failures come back as a response carrying a message rather than as an exception,
                // so callers check the response instead of wrapping the call.
                return new ServiceResponse(ErrorMessages.NoInternetConnectivity);
            }
            catch (Exception ex)
            {
                Logger.Current.Error("AgreeWithConditions", ex);
                return new ServiceResponse(ErrorMessages.Something_went_wrong);
            }
        }

        /// <summary>
        ///   Creates a new account.
        /// </summary>
        /// <param name="registrationRequest">The account to create.</param>
        /// <returns>The entity response.</returns>
        public async Task<EntityResponse<AccountDto>> CreateAccount(RegistrationRequest registrationRequest)
        {
            try
            {
                // The first type argument is the body type and the second the expected response
                // type; the request object is sent as the body.
                return await client.InvokeApiAsync<RegistrationRequest, EntityResponse<AccountDto>>("accounts/create", registrationRequest);
            }
            catch (NoInternetConnectionException)
            {
                Logger.Current.Error("CreateAccount No internet connectivity");
                return new EntityResponse<AccountDto>(ErrorMessages.NoInternetConnectivity);
            }
            catch (Exception ex)
            {
                Logger.Current.Error("CreateAccount", ex);
                return new EntityResponse<AccountDto>(ErrorMessages.Something_went_wrong);
            }
        }

        /// <summary>
        ///   Initializes an account created with Facebook.
        /// </summary>
        /// <param name="registrationRequest">The registration request</param>
        /// <returns>The entity response.</returns>
        public async Task<EntityResponse<AccountDto>> InitializeFacebookAccount(RegistrationRequest registrationRequest)
        {
            try
            {
                // Same call shape as CreateAccount against a different route, with errors mapped
                // to the same two messages.
                return await client.InvokeApiAsync<RegistrationRequest, EntityResponse<AccountDto>>("accounts/initializefacebook", registrationRequest);
            }
            catch (NoInternetConnectionException)
            {
                Logger.Current.Error("InitializeFacebookAccount No internet connectivity");
                return new EntityResponse<AccountDto>(ErrorMessages.NoInternetConnectivity);
            }
            catch (Exception ex)
            {
                Logger.Current.Error("InitializeFacebookAccount", ex);
                return new EntityResponse<AccountDto>(ErrorMessages.Something_went_wrong);
            }
        }

        /// <summary>
        ///  Forgot your password.
        /// </summary>
        /// <param name="forgotPasswordRequest">The email address.</param>
        /// <returns>The entity response.</returns>
        public async Task<ServiceResponse> ForgotPassword(ForgotPasswordRequest forgotPasswordRequest)
        {
            try
            {
                // The reply is deserialized as EntityResponse<AccountDto> and returned as a
                // ServiceResponse, which compiles only because that type converts to
                // ServiceResponse; callers see only the base members.
                return await client.InvokeApiAsync<ForgotPasswordRequest, EntityResponse<AccountDto>>("accounts/forgotpassword", forgotPasswordRequest);
            }
            catch (NoInternetConnectionException)
            {
                Logger.Current.Error("ForgotPassword No internet connectivity");
                return new ServiceResponse(ErrorMessages.NoInternetConnectivity);
            }
            catch (Exception ex)
            {
                Logger.Current.Error("ForgotPassword", ex);
                return new ServiceResponse(ErrorMessages.Something_went_wrong);
            }
        }


        /// <summary>
        /// Logs the account in.
        /// </summary>
        /// <param name="loginRequest">The login request.</param>
        /// <returns>
        /// Login Response.
        /// </returns>
        public Task<LoginResponse> Login(LoginRequest loginRequest)
        {
            // There is no try/catch here, so a failure from client.Login reaches the caller as an
            // exception, and a null loginRequest throws NullReferenceException before the client
            // is called.
            return client.Login(loginRequest.EmailAddress, loginRequest.Password);
        }

        /// <summary>
        ///   Resend the account confirmation email.
        /// </summary>
        /// <param name="loginRequest">The login request.</param>
        /// <returns>ServiceResponse.</returns>
        public async Task<ServiceResponse> ResendAccountConfirmationEmail(LoginRequest loginRequest)
        {
            try
            {
                // The whole LoginRequest, not only its email address, is passed as the body.
                return await client.InvokeApiAsync<LoginRequest, ServiceResponse>("accounts/resendconfirmationemail", loginRequest);
            }
            catch (NoInternetConnectionException)
            {
                Logger.Current.Error("ResendAccountConfirmationEmail No internet connectivity");
                return new ServiceResponse(ErrorMessages.NoInternetConnectivity);
            }
            catch (Exception ex)
            {
                Logger.Current.Error("ResendAccountConfirmationEmail", ex);
                return new ServiceResponse(ErrorMessages.Something_went_wrong);
            }
        }

        /// <summary>
        ///   Deletes the account.
        /// </summary>
        /// <returns>ServiceResponse.</returns>
        public async Task<ServiceResponse> DeleteAccount()
        {
            try
            {
                return await client.InvokeApiAsync<ServiceResponse>("accounts/deleteaccount");
            }
            catch (NoInternetConnectionException)
            {
                Logger.Current.Error("DeleteAccount No internet connectivity");
                return new ServiceResponse(ErrorMessages.NoInternetConnectivity);
            }
            catch (Exception ex)
            {
                Logger.Current.Error("DeleteAccount", ex);
                return new ServiceResponse(ErrorMessages.Something_went_wrong);
            }
        }

        /// <summary>
        ///   Create a new account using Facebook.
        /// </summary>
        /// <param name="result">Result callback.</param>
        /// <param name="rerequestPermissions">Rerequest missing permissions.</param>
        public void CreateFacebookAccount(Action<FacebookLoginResponse> result, bool rerequestPermissions)
        {
            // Differs from LoginWithFacebook only in passing true as the second argument and
            // forwarding the caller's rerequestPermissions flag; the outcome arrives through the
            // callback, not a return value.
            client.LoginWithFacebook(result, true, rerequestPermissions);
        }

        /// <summary>
        ///   Logs the account in using Facebook.
        /// </summary>
        /// <param name="result">Result callback.</param>
        public void LoginWithFacebook(Action<FacebookLoginResponse> result)
        {
            // Both flags are false here, and the outcome again arrives later through result.
            client.LoginWithFacebook(result, false, false);
        }

        /// <summary>
        ///   Logs the account in using a previous auth token.
        /// </summary>
        /// <param name="userId">The user identifier.</param>
        /// <param name="authenticationToken">The authentication token.</param>
        /// <returns>Service Response.</returns>
        public ServiceResponse LoginWithToken(string userId, string authenticationToken)
        {
            // Null, empty and whitespace-only values are all rejected before the client is
            // touched, so the client never receives a blank id or token.
            if (string.IsNullOrWhiteSpace(userId) || string.IsNullOrWhiteSpace(authenticationToken))
            {
                // This message is a literal string, not an ErrorMessages resource like the other
                // failure paths.
                return new ServiceResponse("Invalid token provided.");
            }

            // Nothing wraps this call, so anything the client throws propagates to the caller.
            client.LoginWithToken(userId, authenticationToken);

            // A response built without a message is returned once the client has been given the
            // token.
            return new ServiceResponse();
        }

        /// <summary>
        ///   Logs the account out.
        /// </summary>
        public void Logout()
        {
            client.Logout();
        }

        /// <summary>
        ///   Uploads the diagnostics.
        /// </summary>
        /// <param name="diagnosticsFile">The diagnostics file to upload.</param>
        /// <param name="id">The identifier of the equipment.</param>
        /// <param name="firmwareVersion">The firmware version.</param>
        /// <param name="hardwareVersion">The hardware version.</param>
        /// <param name="manufacturer">The manufacturer.</param>
        /// <param name="name">The name.</param>
        /// <param name="progressCallback">The callback used to update file transfer progress.</param>
        /// <param name="uploadCancellationToken">The upload cancellation token.</param>
        /// <returns>ServiceResponse.</returns>
        public async Task<ServiceResponse> UploadDiagnostics(string diagnosticsFile, string id, string firmwareVersion, string hardwareVersion, string manufacturer, string name, Action<double> progressCallback, CancellationTokenSource uploadCancellationToken)
        {
            // Connectivity is checked before the try block, so this NoInternetConnectionException
            // is not caught below and reaches the caller, unlike one raised by the client during
            // the request, which becomes an error response.
            var network = Resolver.Resolve<IDevice>().Network;
            if (network.InternetConnectionStatus() == NetworkStatus.NotReachable)
            {
                throw new NoInternetConnectionException();
            }

            try
            {
                // These values travel as extra parameters beside the file stream; a null argument
                // is put into the dictionary as is.
                var uploadParameters = new Dictionary<string, string>
                {
                    { "firmwareVersion", firmwareVersion },
                    { "hardwareVersion", hardwareVersion },
                    { "manufacturer", manufacturer },
                    { "name", name },
                    { "id", id }
                };

                // This local is captured by the background loop below and, with the token source,
                // is the only state the loop shares with this method.
                var percentage = 0;
                // The progress task is started without being awaited and does not measure bytes
                // sent; it ticks every 50 ms until the token source is cancelled.
                Task.Run(() =>
                {
                    while (!uploadCancellationToken.IsCancellationRequested)
                    {
                        // Worked example: ticks report 0.02, 0.04 … 1.00 as percentage climbs to
                        // 100; at 100 this check is false, the increment gives 102 and 1.02 is
                        // reported, then the next pass resets to 0 and reports 0.02, so one cycle
                        // is 51 ticks, about 2.55 seconds.
                        if (percentage > 100)
                        {
                            percentage = 0;
                        }

                        // The increment happens inside the argument, so the value reported is the
                        // percentage after adding 2, divided by 100.00 to give a fraction.
                        progressCallback.Invoke((percentage += 2) / 100.00);

                        // Waiting with the token lets cancellation cut the delay short by throwing
                        // OperationCanceledException, which ends the loop inside the background
                        // task.
                        Task.Delay(50, uploadCancellationToken.Token).Wait(uploadCancellationToken.Token);
                    }
                }, uploadCancellationToken.Token);

                // The file stream is wrapped in StreamContent and posted with the parameters;
                // while this await is pending the progress task keeps ticking.
                var response = await client.InvokeApiAsync<ServiceResponse>("accounts/uploaddiagnostics", new StreamContent(localFileService.GetFileStream(diagnosticsFile)), HttpMethod.Post, uploadParameters);
                // Cancelling as soon as the response arrives stops the progress loop before the
                // result is handed back.
                uploadCancellationToken.Cancel();
                return response;
            }
            catch (NoInternetConnectionException)
            {
                Logger.Current.Error("UploadDiagnostics No internet connectivity");
                return new ServiceResponse(ErrorMessages.NoInternetConnectivity);
            }
            catch (Exception ex)
            {
                // The diagnostics file path is passed as the format argument, alongside the
                // exception.
                Logger.Current.Error("UploadDiagnostics failed with Id {0}", ex, diagnosticsFile);
                return new ServiceResponse(ErrorMessages.Something_went_wrong);
            }
            finally
            {
                // Runs on every exit from the try block, including each catch path, so the
                // progress loop stops in all those cases; a second Cancel after the one above does
                // nothing, and the caller's token source is left cancelled, so it cannot drive a
                // later upload.
                uploadCancellationToken.Cancel();
            }
        }

        /// <summary>
        ///   Sends the general feedback.
        /// </summary>
        /// <returns>Service response.</returns>
        public async Task<ServiceResponse> SendGeneralFeedback(UserFeedbackRequest request)
        {
            try
            {
                // The feedback request is sent as the body and a plain ServiceResponse is expected
                // back.
                return await client.InvokeApiAsync<UserFeedbackRequest, ServiceResponse>("accounts/feedbackgeneral", request);
            }
            catch (NoInternetConnectionException)
            {
                Logger.Current.Error("SendGeneralFeedback No internet connectivity");
                // The error responses are built as EntityResponse<AccountDto> and returned through
                // the ServiceResponse return type, so callers get only the base members.
                return new EntityResponse<AccountDto>(ErrorMessages.NoInternetConnectivity);
            }
            catch (Exception ex)
            {
                Logger.Current.Error("SendGeneralFeedback", ex);
                return new EntityResponse<AccountDto>(ErrorMessages.Something_went_wrong);
            }
        }

        /// <summary>
        ///   Send a bug feedback.
        /// </summary>
        /// <returns>Service response.</returns>
        public async Task<ServiceResponse> SendBugFeedback(UserFeedbackRequest request)
        {
            try
            {
                // Same as SendGeneralFeedback apart from the route and the log text.
                return await client.InvokeApiAsync<UserFeedbackRequest, ServiceResponse>("accounts/feedbackbug", request);
            }
            catch (NoInternetConnectionException)
            {
                Logger.Current.Error("SendBugFeedback No internet connectivity");
                return new EntityResponse<AccountDto>(ErrorMessages.NoInternetConnectivity);
            }
            catch (Exception ex)
            {
                Logger.Current.Error("SendBugFeedback", ex);
                return new EntityResponse<AccountDto>(ErrorMessages.Something_went_wrong);
            }
        }

        /// <summary>
        /// Retrieves the account details.
        /// </summary>
        /// <returns>Entity response.</returns>
        public async Task<EntityResponse<AccountDto>> GetAccountDetails()
        {
            try
            {
                // No body is sent; the account comes back wrapped in the EntityResponse.
                return await client.InvokeApiAsync<EntityResponse<AccountDto>>("accounts/accountdetails");
            }
            catch (NoInternetConnectionException)
            {
                Logger.Current.Error("GetAccountDetails No internet connectivity");
                return new EntityResponse<AccountDto>(ErrorMessages.NoInternetConnectivity);
            }
            catch (Exception ex)
            {
                Logger.Current.Error("GetAccountDetails", ex);
                return new EntityResponse<AccountDto>(ErrorMessages.Something_went_wrong);
            }
        }

        /// <summary>
        /// Update the logged in date.
        /// </summary>
        /// <returns>Service response.</returns>
        public async Task<ServiceResponse> UpdateIsLoggedIn(UpdateIsLoggedInRequest updateIsLoggedInRequest)
        {
            try
            {
                // With no service user on the client there is nothing to update, so a response
                // built without a message is returned and no network call is made.
                if (client.ServiceUser == null)
                {
                    return new ServiceResponse();
                }

                return await client.InvokeApiAsync<UpdateIsLoggedInRequest, ServiceResponse>("accounts/updateisloggedin", updateIsLoggedInRequest);
            }
            catch (NoInternetConnectionException)
            {
                Logger.Current.Error("UpdateIsLoggedIn No internet connectivity");
                return new ServiceResponse(ErrorMessages.NoInternetConnectivity);
            }
            catch (Exception ex)
            {
                Logger.Current.Error("UpdateIsLoggedIn", ex);
                return new ServiceResponse(ErrorMessages.Something_went_wrong);
            }
        }

        /// <summary>
        /// Changes the password.
        /// </summary>
        /// <returns>Service response.</returns>
        public async Task<ServiceResponse> ChangePassword(ChangePasswordRequest changePasswordRequest)
        {
            try
            {
                // The request is sent as the body, and errors map to the same two messages as the
                // other wrapped calls.
                return await client.InvokeApiAsync<ChangePasswordRequest, ServiceResponse>("accounts/changepassword", changePasswordRequest);
            }
            catch (NoInternetConnectionException)
            {
                Logger.Current.Error("ChangePassword No internet connectivity");
                return new ServiceResponse(ErrorMessages.NoInternetConnectivity);
            }
            catch (Exception ex)
            {
                Logger.Current.Error("ChangePassword", ex);
                return new ServiceResponse(ErrorMessages.Something_went_wrong);
            }
        }

        /// <summary>
        /// Determines whether the user is authenticated.
        /// </summary>
        /// <returns>
        /// True if user is authenticated.
        /// </returns>
        public bool IsLoggedIn()
        {
            // Reads the client's flag directly; no request is made, so the result reflects local
            // session state only.
            return client.IsLoggedIn;
        }
    }
}
