namespace Privelia.Service.Domain.Messages
{
    /// <summary>
    /// Changes the password of the logged in account.
    /// </summary>
    public class ChangePasswordRequest
    {
        /// <summary>
        /// The current and the new password are sent together in one request.
        /// </summary>
        public string OldPassword { get; set; }

        public string NewPassword { get; set; }
    }
}
