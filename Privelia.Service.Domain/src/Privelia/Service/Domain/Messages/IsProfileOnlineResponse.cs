namespace Privelia.Service.Domain.Messages
{
    using System;

    /// <summary>
    /// The answer to whether a chat profile is online, and when it last logged in.
    /// </summary>
    public class IsProfileOnlineResponse : ServiceResponse
    {
        public IsProfileOnlineResponse()
        {
        }

        public IsProfileOnlineResponse(string errorMessage) : base(errorMessage)
        {
        }

        public bool Online { get; set; }

        /// <summary>
        /// Nullable, so a profile may come back without a last login time.
        /// </summary>
        public DateTime? LastLoggedInDateTime { get; set; }
    }
}
