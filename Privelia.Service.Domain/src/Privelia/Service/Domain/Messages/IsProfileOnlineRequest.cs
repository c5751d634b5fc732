namespace Privelia.Service.Domain.Messages
{
    using System;

    /// <summary>
    /// Asks whether a chat profile is online.
    /// </summary>
    public class IsProfileOnlineRequest
    {
        /// <summary>
        /// Identifies the chat profile whose online state is asked.
        /// </summary>
        public Guid ChatProfileId { get; set; }
    }
}
