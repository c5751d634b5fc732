/*
 * Holds a user's own profile as a data contract, with personal details, video addresses, and the
 * age, distance and gender preferences used for matching. Every property is a DataMember.
 */
namespace Privelia.Service.Domain.Model
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// The profile of the logged in user.
    /// </summary>
    [DataContract]
    public class PersonalProfileDto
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

        [DataMember]
        public string FullVideoUrl { get; set; }

        [DataMember]
        public string MosaicVideoUrl { get; set; }

        [DataMember]
        public DateTime BirthDate { get; set; }

        [DataMember]
        public string City { get; set; }

        /// <summary>
        /// The age bounds are whole numbers, while the distance bounds below are doubles, so a
        /// distance range such as 2.5 to 10 can be carried.
        /// </summary>
        [DataMember]
        public int PreferredAgeStart { get; set; }

        [DataMember]
        public int PreferredAgeEnd { get; set; }

        [DataMember]
        public double PreferredDistanceStart { get; set; }

        [DataMember]
        public double PreferredDistanceEnd { get; set; }

        /// <summary>
        /// This is nullable, unlike Gender, so a profile can be sent with no preferred gender.
        /// </summary>
        [DataMember]
        public Gender? PreferredGender { get; set; }
    }
}
