namespace Privelia.Service.Domain.Messages
{
    using Privelia.Service.Domain.Model;

    /// <summary>
    /// The answer to a login: the account's user id, its token and its profile status.
    /// </summary>
    public class LoginResponse : ServiceResponse
    {
        public LoginResponse()
        {
        }

        public LoginResponse(string errorMessage) : base(errorMessage)
        {
        }

        /// <summary>
        /// The user id is a string here, while other ids in these messages are Guids.
        /// </summary>
        public string UserId { get; set; }

        public string AuthenticationToken { get; set; }

        public ProfileStatusDto Status { get; set; }
    }
}
