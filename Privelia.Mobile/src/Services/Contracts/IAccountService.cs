/*
 * Declares account actions at the service level. These take plain strings where IAccountConnector
 * takes request objects, such as CreateAccount with email, password and names, or ForgotPassword
 * with a username. TryLoginWithToken takes no token and returns synchronously, and the Facebook
 * members report through callbacks.
 */
using Privelia.Mobile.Connectors.Contracts;
using Privelia.Mobile.Repository.Contracts;
using Privelia.Service.Domain.Messages;
using Privelia.Service.Domain.Model;
using SQLite.Net.Async;
using System;
using System.Threading.Tasks;

namespace Privelia.Mobile.Services.Contracts
{
	public interface IAccountService
	{
		Task<EntityResponse<AccountDto>> CreateAccount (string emailAddress, string password, string firstname, string lastname);

		Task<ServiceResponse> ForgotPassword (string username);

		Task<LoginResponse> Login (string username, string password);

		ServiceResponse TryLoginWithToken ();

		void Logout ();

		void CreateFacebookAccount (Action<FacebookLoginResponse> response, bool rerequestPermissions);

		void LoginWithFacebook (Action<FacebookLoginResponse> response);


		Task<ServiceResponse> AgreeWithConditions ();

		Task<ServiceResponse> ResendAccountConfirmationEmail (string emailAddress);

		/// <summary>
		/// Takes only the file, progress callback and cancellation source.
		/// IAccountConnector.UploadDiagnostics also takes id, firmware, hardware, manufacturer and
		/// name.
		/// </summary>
		Task<ServiceResponse> UploadDiagnostics (
			string diagnosticsFile,
			Action<double> progressCallback,
			System.Threading.CancellationTokenSource uploadCancellationToken);

		Task<ServiceResponse> SendGeneralFeedback (string feedback);

		Task<ServiceResponse> SendBugFeedback (string feedback);

		Task<ServiceResponse> UpdateIsLoggedIn(UpdateIsLoggedInRequest updateIsLoggedInRequest);

		Task<ServiceResponse> ChangePassword(ChangePasswordRequest changePasswordRequest);

		Task<ServiceResponse> DeleteAccount();
		Task<EntityResponse<AccountDto>> GetAccountInformation ();
	}
}
