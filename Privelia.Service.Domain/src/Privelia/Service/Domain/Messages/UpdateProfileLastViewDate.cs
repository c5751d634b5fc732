namespace Privelia.Service.Domain.Messages
{
    using System;

    /// <summary>
    /// When a profile was last viewed.
    /// </summary>
    public class UpdateProfileLastViewDate
    {
        public Guid ProfileId { get; set; }

        /// <summary>
        /// Not nullable: left unset, it is DateTime.MinValue.
        /// </summary>
        public DateTime LastViewed { get; set; }
    }
}
