/*
 * A two-valued gender enum marked for data contract serialization, with each member as an
 * EnumMember.
 */
namespace Privelia.Service.Domain.Model
{
    using System.Runtime.Serialization;

    [DataContract]
    public enum Gender
    {
        [EnumMember]
        Male,
        [EnumMember]
        Female
    }
}
