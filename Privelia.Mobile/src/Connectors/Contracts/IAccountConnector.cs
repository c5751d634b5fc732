/*
 * Declares the account calls to the back end: registration, login by password, token or Facebook,
 * password and confirmation email handling, feedback and diagnostics upload, account details and
 * deletion. Most members return a Task of a ServiceResponse or a typed response. The Facebook
 * members report through a callback instead, and IsLoggedIn, LoginWithToken and Logout return
 * directly.
 */
using Privelia.Service.Domain.Messages;
using Privelia.Service.Domain.Model;
using System;
using System.Threading.Tasks;

namespace Privelia.Mobile.Connectors.Contracts
{
	public interface IAccountConnector
	{
		Task<ServiceResponse> AgreeWithConditions ();
		Task<EntityResponse<AccountDto>> CreateAccount (RegistrationRequest registrationRequest);
		Task<ServiceResponse> ForgotPassword (ForgotPasswordRequest loginRequest);
		Task<LoginResponse> Login (LoginRequest loginRequest);
		Task<ServiceResponse> ResendAccountConfirmationEmail (LoginRequest loginRequest);
		void LoginWithFacebook (Action<FacebookLoginResponse> result);

		bool IsLoggedIn ();

		ServiceResponse LoginWithToken (string userId, string authenticationToken);

		void Logout ();

		/// <summary>
		/// Besides the file path it takes the device fields sent with it and reports progress as a
		/// double. It takes a CancellationTokenSource rather than a token, so whoever holds that
		/// source can cancel the upload.
		/// </summary>
		Task<ServiceResponse> UploadDiagnostics (
			string diagnosticsFile,
			string id,
			string firmwareVersion,
			string hardwareVersion,
			string manufacturer,
			string name,
			Action<double> progressCallback,
			System.Threading.CancellationTokenSource uploadCancellationToken);

		Task<ServiceResponse> SendGeneralFeedback (UserFeedbackRequest request);

		Task<ServiceResponse> SendBugFeedback (UserFeedbackRequest request);

		Task<EntityResponse<AccountDto>> GetAccountDetails ();

		Task<ServiceResponse> UpdateIsLoggedIn (UpdateIsLoggedInRequest updateIsLoggedInRequest);
		void CreateFacebookAccount (Action<FacebookLoginResponse> result, bool rerequestPermissions);
		Task<ServiceResponse> ChangePassword (ChangePasswordRequest changePasswordRequest);
		Task<ServiceResponse> DeleteAccount ();
	}	
}
