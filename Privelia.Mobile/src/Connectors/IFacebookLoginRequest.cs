/*
 * Read-only Facebook login fields, plus RegisterFacebookAccount, a flag for whether to register an
 * account.
 */
namespace Privelia.Mobile.Connectors
{
	public interface IFacebookLoginRequest
	{
		string Email { get; }

		string Lastname { get; }

		string Firstname { get; }

		string UserId { get; }

		bool RegisterFacebookAccount { get; }
	}
}
