namespace Privelia.Service.Domain.Messages
{
    using System;

    /// <summary>
    /// The answer to a request for a video upload in parts: the id the parts are sent with.
    /// </summary>
    public class VideoPartsUploadResponse : ServiceResponse
    {
        public VideoPartsUploadResponse()
        {
        }

        /// <summary>
        /// The error message alone decides Succeeded; VideoPartsUploadId stays Guid.Empty unless
        /// set.
        /// </summary>
        public VideoPartsUploadResponse(string errorMessage) : base(errorMessage)
        {
        }

        public Guid VideoPartsUploadId { get; set; }
    }
}
