using System;
using Privelia.Service.Domain;
using Privelia.Service.Domain.Model;
using SQLite.Net.Attributes;

namespace Privelia.Mobile.Model
{
    /// <summary>
    /// Stored in the PurchaseItems table. ProfileId has no index or uniqueness rule here. The index
    /// on PurchaseDate is non-unique, so several purchases can share one date.
    /// </summary>
    [Preserve]
    [Table("PurchaseItems")]
    public class PurchaseItem : LocalEntity
    {
        /// <summary>
        /// Gets or sets the description
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// Gets or sets the purchase key
        /// </summary>
        public string PurchaseKey { get; set; }

        /// <summary>
        /// Gets or sets the bought quantity
        /// </summary>
        public int Quantity { get; set; }

        /// <summary>
        /// Gets or sets the profile id
        /// </summary>
        public Guid ProfileId { get; set; }

        /// <summary>
        /// Gets or sets the transaction state
        /// </summary>
        public PaymentTransactionState TransactionState { get; set; }

        /// <summary>
        /// Gets or sets the purchase date
        /// </summary>
        [Indexed(Order = 1, Unique = false)]
        public DateTime PurchaseDate { get; set; }
    }
}
