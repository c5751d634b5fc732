namespace Privelia.Service.Domain.Messages
{
    using System;

    /// <summary>
    /// Asks for one chat profile.
    /// </summary>
    public class GetChatProfileRequest
    {
        /// <summary>
        /// Identifies the chat profile by its Guid.
        /// </summary>
        public Guid ChatProfileId { get; set; }
    }
}
