namespace Privelia.Service.Domain.Messages
{
    /// <summary>
    /// The answer to a login through Facebook, which the user may have cancelled.
    /// </summary>
    public class FacebookLoginResponse : LoginResponse
    {
        public FacebookLoginResponse()
        {
        }

        /// <summary>
        /// IsCancelled separates a cancellation by the user from a failure. Both cases carry an
        /// error message.
        /// </summary>
        public FacebookLoginResponse(string errorMessage, bool isCancelled) : base(errorMessage)
        {
            this.IsCancelled = isCancelled;
        }

        public bool IsCancelled { get; set; }
    }
}
