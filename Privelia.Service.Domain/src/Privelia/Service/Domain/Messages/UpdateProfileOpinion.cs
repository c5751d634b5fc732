namespace Privelia.Service.Domain.Messages
{
    using System;

    /// <summary>
    /// An opinion given on a profile.
    /// </summary>
    public class UpdateProfileOpinion
    {
        public Guid ProfileId { get; set; }

        /// <summary>
        /// A bool, so an opinion is a like or not; there is no neutral value.
        /// </summary>
        public bool Like { get; set; }

        public DateTime OpinionDate { get; set; }
    }
}
