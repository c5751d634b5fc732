namespace Privelia.Service.Domain.Messages
{
    using System;

    /// <summary>
    /// Reports a profile with unwanted content.
    /// </summary>
    public class ReportUnwantedContentRequest
    {
        /// <summary>
        /// Left unset, this is Guid.Empty, not null.
        /// </summary>
        public Guid ProfileId { get; set; }

        public string Message { get; set; }
    }
}
