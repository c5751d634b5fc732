/*
 * A compact data contract for video list entries with the owner's name. Date is a preformatted
 * string, not a DateTime.
 */
namespace Privelia.Service.Domain.Model
{
    using System;
    using System.Runtime.Serialization;

    [DataContract]
    public class VideoListDto
    {
        [DataMember]
        public Guid Id { get; set; }

        [DataMember]
        public Guid ProfileId { get; set; }

        [DataMember]
        public string ProfileName { get; set; }

        [DataMember]
        public string Date { get; set; }
    }
}
