namespace Privelia.Service.Domain.Messages
{
    using System;

    /// <summary>
    /// Asks for the notifications published since a date.
    /// </summary>
    public class GetNotificationsRequest
    {
        /// <summary>
        /// Not nullable, so an unset value defaults to DateTime.MinValue.
        /// </summary>
        public DateTime StartDate { get; set; }
    }
}
