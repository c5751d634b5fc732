namespace Privelia.Service.Domain.Messages
{
    using System;

    /// <summary>
    /// Asks for one profile.
    /// </summary>
    public class ProfileRequest
    {
        /// <summary>
        /// Left unset, this is Guid.Empty, not null.
        /// </summary>
        public Guid ProfileId { get; set; }
    }
}
