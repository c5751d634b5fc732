/*
 * Carries the result of a Facebook login as a service response: either the profile fields copied
 * from the login request, or an error message and a flag for whether the user cancelled. Each
 * constructor fills only its own set of properties, and the rest keep their defaults.
 */
namespace Privelia.Mobile.Connectors
{
    using Privelia.Service.Domain.Messages;

    public class FacebookResponse : ServiceResponse
    {
        public FacebookResponse(IFacebookLoginRequest request)
        {
            this.Email = request.Email;
            this.Lastname = request.Lastname;
            this.Firstname = request.Firstname;
            this.UserId = request.UserId;
            this.RegisterFacebookAccount = request.RegisterFacebookAccount;
        }

        public FacebookResponse(string errorMessage, bool isCancelled) : base(errorMessage)
        {
            this.IsCancelled = isCancelled;
        }

        public bool IsCancelled { get; private set; }

        public string Email { get; private set; }

        public string Lastname { get; private set; }

        public string Firstname { get; private set; }

        public string UserId { get; private set; }

        public bool RegisterFacebookAccount { get; private set; }
    }
}
