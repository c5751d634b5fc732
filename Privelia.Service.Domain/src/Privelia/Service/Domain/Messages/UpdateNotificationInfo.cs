namespace Privelia.Service.Domain.Messages
{
    using System;

    /// <summary>
    /// When a notification was read.
    /// </summary>
    public class UpdateNotificationInfo
    {
        public Guid NotificationId { get; set; }

        /// <summary>
        /// Not nullable: left unset, it is DateTime.MinValue.
        /// </summary>
        public DateTime ReadDate { get; set; }
    }
}
