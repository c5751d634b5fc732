/*
 * Describes one chat message as a data contract whose properties are all DataMember. Sender and
 * receiver are linked only by their profile ids.
 */
namespace Privelia.Service.Domain.Model
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// A chat message between two profiles.
    /// </summary>
    [DataContract]
    public class ChatMessageDto
    {
        [DataMember]
        public Guid Id { get; set; }

        [DataMember]
        public string Message { get; set; }

        [DataMember]
        public Guid SenderProfileId { get; set; }

        [DataMember]
        public Guid ReceiverProfileId { get; set; }

        [DataMember]
        public DateTime Sent { get; set; }

        /// <summary>
        /// This date is nullable, unlike Sent, so a message can be serialized with no receive time.
        /// </summary>
        [DataMember]
        public DateTime? Received { get; set; }
    }
}
