using Privelia.Service.Domain.Messages;

namespace Privelia.Mobile.Services.Messages
{
    /// <summary>
    /// The profile video made from the recorded scenes.
    /// </summary>
    public class GenerateProfileVideoResponse : ServiceResponse
    {
        public string LocalFilePath { get; set; }

        /// <summary>
        /// Width, Height and MimeType describe the file at LocalFilePath.
        /// </summary>
        public int Width { get; set; }

        public int Height { get; set; }

        public string MimeType { get; set; }
    }
}
