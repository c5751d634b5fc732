namespace Privelia.Service.Domain.Messages
{
    using System;

    /// <summary>
    /// Asks for the chat messages with a profile after the last one known.
    /// </summary>
    public class GetChatMessagesRequest
    {
        public Guid ChatProfileId { get; set; }

        /// <summary>
        /// Nullable, so a caller that knows no message yet can send none.
        /// </summary>
        public Guid? LastChatId { get; set; }
    }
}
