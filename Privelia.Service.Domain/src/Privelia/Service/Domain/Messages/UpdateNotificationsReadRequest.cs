namespace Privelia.Service.Domain.Messages
{
    using System.Collections.Generic;

    /// <summary>
    /// The notifications read on the device.
    /// </summary>
    public class UpdateNotificationsReadRequest
    {
        /// <summary>
        /// Null unless set; nothing here turns it into an empty sequence.
        /// </summary>
        public IEnumerable<UpdateNotificationInfo> Notifications { get; set; }
    }
}
