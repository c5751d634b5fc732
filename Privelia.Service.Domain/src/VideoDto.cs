/*
 * A data contract for a video: its ids, description, three URLs, acceptance time, flag and
 * message, and whether it is marked as the profile video.
 */
namespace Privelia.Service.Domain.Model
{
    using System;
    using System.Runtime.Serialization;

    [DataContract]
    public class VideoDto
    {
        [DataMember]
        public Guid Id { get; set; }

        [DataMember]
        public Guid ProfileId { get; set; }

        [DataMember]
        public string Description { get; set; }

        [DataMember]
        public string FullVideoHlsUrl { get; set; }

        [DataMember]
        public string BackendVideoUrl { get; set; }

        [DataMember]
        public string MosaicVideoHlsUrl { get; set; }

        [DataMember]
        public DateTime? Accepted { get; set; }

        /// <summary>
        /// Set independently of Accepted. This class never derives either one from the other.
        /// </summary>
        [DataMember]
        public bool IsAccepted { get; set; }

        [DataMember]
        public bool ProfileVideo { get; set; }

        [DataMember]
        public string AcceptedMessage { get; set; }
    }
}
