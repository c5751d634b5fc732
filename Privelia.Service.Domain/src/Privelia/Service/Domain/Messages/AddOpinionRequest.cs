namespace Privelia.Service.Domain.Messages
{
    using System;

    /// <summary>
    /// Likes or dislikes a profile.
    /// </summary>
    public class AddOpinionRequest
    {
        public Guid ProfileId { get; set; }

        /// <summary>
        /// True for like, false for dislike of ProfileId.
        /// </summary>
        public bool Like { get; set; }
    }
}
