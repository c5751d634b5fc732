namespace Privelia.Service.Domain.Model
{
    using System.Runtime.Serialization;

    [DataContract]
    public enum Gender
    {
        Male,
        Female
    }
}
