/*
 * SQLite row in the Chats table holding one message between a sender and a receiver profile; a
 * non-unique index on DateTime supports time-ordered queries.
 */
using System;
using Privelia.Service.Domain;
using SQLite.Net.Attributes;

namespace Privelia.Mobile.Model
{
    [Preserve]
    [Table("Chats")]
    public class Chat : LocalEntity
    {
        public string Message { get; set; }

        public Guid ReceiverProfileId { get; set; }

        public Guid SenderProfileId { get; set; }

        public bool Received { get; set; }

        [Indexed(Order = 1, Unique = false)]
        public DateTime DateTime { get; set; }
    }
}
