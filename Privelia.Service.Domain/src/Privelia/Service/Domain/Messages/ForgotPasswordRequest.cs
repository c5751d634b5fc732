namespace Privelia.Service.Domain.Messages
{
    /// <summary>
    /// Asks for a new password for an account.
    /// </summary>
    public class ForgotPasswordRequest
    {
        /// <summary>
        /// The account is identified by its e-mail address alone.
        /// </summary>
        public string EmailAddress { get; set; }
    }
}
