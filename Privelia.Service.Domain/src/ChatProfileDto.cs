/*
 * Extends the public profile details with chat state as a data contract. The inherited DataMember
 * properties are serialized along with the ones declared here.
 */
namespace Privelia.Service.Domain.Model
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// A matched profile to chat with.
    /// </summary>
    [DataContract]
    public class ChatProfileDto : ProfileDetailsDto
    {
        [DataMember]
        public bool IsLoggedIn { get; set; }

        /// <summary>
        /// These nullable dates can be absent in serialized form, unlike the non-nullable flags
        /// beside them.
        /// </summary>
        [DataMember]
        public DateTime? LastLoginDate { get; set; }

        [DataMember]
        public string LastMessage { get; set; }

        [DataMember]
        public DateTime? LastMessageDate { get; set; }

        [DataMember]
        public DateTime? LastInteraction { get; set; }

        [DataMember]
        public bool LastMessageReceived { get; set; }
    }
}
