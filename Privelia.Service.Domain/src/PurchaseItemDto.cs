/*
 * A data contract for one purchase record of a profile, holding the product identifier, display
 * price text, purchase key, quantity, dates, transaction state and error text.
 */
namespace Privelia.Service.Domain.Model
{
    using System;
    using System.Runtime.Serialization;

    [DataContract]
    public class PurchaseItemDto
    {
        [DataMember]
        public Guid Id { get; set; }

        [DataMember]
        public Guid ProfileId { get; set; }

        [DataMember]
        public string Description { get; set; }

        [DataMember]
        public string ProductIdentifier { get; set; }

        [DataMember]
        public string FormattedPrice { get; set; }

        [DataMember]
        public string PurchaseKey { get; set; }

        [DataMember]
        public int Quantity { get; set; }

        /// <summary>
        /// If never set, this and UpdateDate default to DateTime.MinValue.
        /// </summary>
        [DataMember]
        public DateTime PurchaseDate { get; set; }

        [DataMember]
        public DateTime UpdateDate { get; set; }

        /// <summary>
        /// A record that never had this assigned reads as Purchasing, the enum's zero value.
        /// </summary>
        [DataMember]
        public PaymentTransactionState TransactionState { get; set; }

        [DataMember]
        public string Error { get; set; }
    }
}
