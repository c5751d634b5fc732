namespace Privelia.Service.Domain.Messages
{
    /// <summary>
    /// The e-mail address and password of a login.
    /// </summary>
    public class LoginRequest
    {
        /// <summary>
        /// Used together with Password for a login.
        /// </summary>
        public string EmailAddress { get; set; }

        public string Password { get; set; }
    }
}
