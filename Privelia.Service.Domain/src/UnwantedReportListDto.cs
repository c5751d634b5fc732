/*
 * A data contract for one list entry pairing a reporter profile with the reported profile,
 * carrying both ids, both names, the send time and the message.
 */
namespace Privelia.Service.Domain.Model
{
    using System;
    using System.Runtime.Serialization;

    [DataContract]
    public class UnwantedReportListDto
    {
        [DataMember]
        public Guid Id { get; set; }

        [DataMember]
        public Guid ReporterProfileId { get; set; }

        [DataMember]
        public Guid ProfileId { get; set; }

        [DataMember]
        public string ReporterProfileName { get; set; }

        [DataMember]
        public string ProfileName { get; set; }

        [DataMember]
        public DateTime Sent { get; set; }

        [DataMember]
        public string Message { get; set; }
    }
}
