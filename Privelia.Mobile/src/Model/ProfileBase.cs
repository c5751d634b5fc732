using Privelia.Service.Domain.Model;

namespace Privelia.Mobile.Model
{
    /// <summary>
    /// Shared profile fields for the local entities. The class is abstract, so only subclasses such
    /// as ChatProfile map to a table. The video URL properties are settable despite their
    /// summaries.
    /// </summary>
    public abstract class ProfileBase : LocalEntity
    {
        /// <summary>
        ///     Gets or sets the first name of the profile
        /// </summary>
        public string FirstName { get; set; }

        /// <summary>
        ///     Gets or sets the last name of the profile
        /// </summary>
        public string LastName { get; set; }

        /// <summary>
        ///     Gets or sets the gender of the profile
        /// </summary>
        public Gender Gender { get; set; }

        /// <summary>
        ///     Gets or sets the description of the profile
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        ///     Gets the full video url.
        /// </summary>
        public string FullVideoUrl { get; set; }

        /// <summary>
        ///     Gets the mosaic video URL.
        /// </summary>
        public string MosaicVideoUrl { get; set; }
    }
}
