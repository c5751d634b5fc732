namespace Privelia.Service.Domain.Messages
{
    /// <summary>
    /// Asks to upload a video in parts.
    /// </summary>
    public class VideoPartsUploadRequest
    {
        public int VideoCount { get; set; }
    }
}
