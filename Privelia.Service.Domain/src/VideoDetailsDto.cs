/*
 * A plain class without data contract attributes, holding a video's ids, acceptance and conversion
 * times, and three URLs. Accepted and IsAccepted are separate fields, and nothing here keeps them
 * in agreement.
 */
namespace Privelia.Service.Domain.Model
{
    using System;

    public class VideoDetailsDto
    {
        public Guid Id { get; set; }

        public Guid ProfileId { get; set; }

        public DateTime? Accepted { get; set; }

        public bool IsAccepted { get; set; }

        public DateTime? Converted { get; set; }

        public string FullVideoHlsUrl { get; set; }

        public string BackendVideoUrl { get; set; }

        public string MosaicVideoHlsUrl { get; set; }
    }
}
