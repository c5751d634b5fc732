/*
 * Describes a service account as a data contract. Each property is marked DataMember, so the data
 * contract serializer writes and reads every one of them.
 */
namespace Privelia.Service.Domain.Model
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// An account of the service.
    /// </summary>
    [DataContract]
    public class AccountDto
    {
        [DataMember]
        public Guid Id { get; set; }

        [DataMember]
        public string EmailAddress { get; set; }

        [DataMember]
        public string FirstName { get; set; }

        [DataMember]
        public string LastName { get; set; }

        [DataMember]
        public AccountType AccountType { get; set; }
    }
}
