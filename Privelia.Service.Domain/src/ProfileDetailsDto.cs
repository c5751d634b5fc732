/*
 * Describes a profile's public details as a data contract. The chat and match profiles extend it
 * and inherit these DataMember properties.
 */
namespace Privelia.Service.Domain.Model
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// The public details of a profile.
    /// </summary>
    [DataContract]
    public class ProfileDetailsDto
    {
        [DataMember]
        public Guid Id { get; set; }

        [DataMember]
        public string FirstName { get; set; }

        [DataMember]
        public string LastName { get; set; }

        [DataMember]
        public Gender Gender { get; set; }

        [DataMember]
        public string Description { get; set; }

        /// <summary>
        /// The video addresses are plain strings, and no URL format is checked here.
        /// </summary>
        [DataMember]
        public string FullVideoUrl { get; set; }

        [DataMember]
        public string MosaicVideoUrl { get; set; }
    }
}
