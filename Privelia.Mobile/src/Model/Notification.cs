/*
 * SQLite row in the Notifications table; Published is indexed, and Read is nullable, so it can
 * stay unset.
 */
using System;
using Privelia.Service.Domain;
using SQLite.Net.Attributes;

namespace Privelia.Mobile.Model
{
    [Table("Notifications")]
    [Preserve]
    public class Notification : LocalEntity
    {
        public string Message { get; set; }

        public string Title { get; set; }

        [Indexed]
        public DateTime Published { get; set; }

        public DateTime? Read { get; set; }
    }
}
