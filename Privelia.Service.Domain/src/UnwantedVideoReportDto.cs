/*
 * A data contract for a report on a video, holding the reporter, the video, the message and the
 * send time, plus an optional decision.
 */
namespace Privelia.Service.Domain.Model
{
    using System;
    using System.Runtime.Serialization;

    [DataContract]
    public class UnwantedVideoReportDto
    {
        [DataMember]
        public Guid Id { get; set; }

        [DataMember]
        public Guid ReporterProfileId { get; set; }

        [DataMember]
        public Guid VideoId { get; set; }

        [DataMember]
        public string Message { get; set; }

        [DataMember]
        public DateTime Sent { get; set; }

        /// <summary>
        /// Nullable, unlike Sent, so a report can travel without a decision date. Decision is a
        /// separate string.
        /// </summary>
        [DataMember]
        public DateTime? DecisionDate { get; set; }

        [DataMember]
        public string Decision { get; set; }
    }
}
