/*
 * Describes one notification as a data contract. Published always holds a date, while Read is
 * nullable and can carry no value.
 */
namespace Privelia.Service.Domain.Model
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// A notification for the user.
    /// </summary>
    [DataContract]
    public class NotificationDto
    {
        [DataMember]
        public Guid Id { get; set; }

        [DataMember]
        public string Title { get; set; }

        [DataMember]
        public string Message { get; set; }

        [DataMember]
        public DateTime Published { get; set; }

        [DataMember]
        public DateTime? Read { get; set; }
    }
}
