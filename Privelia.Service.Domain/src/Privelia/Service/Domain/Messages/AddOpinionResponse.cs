namespace Privelia.Service.Domain.Messages
{
    using System;

    /// <summary>
    /// The answer to an opinion: whether the other profile likes the caller too (a match).
    /// </summary>
    public class AddOpinionResponse : ServiceResponse
    {
        public AddOpinionResponse()
        {
        }

        public AddOpinionResponse(string errorMessage) : base(errorMessage)
        {
        }

        /// <summary>
        /// Nullable: besides like or dislike, the other profile's opinion can be absent.
        /// </summary>
        public bool? OtherOpinion { get; set; }

        public Guid OtherProfileId { get; set; }
    }
}
