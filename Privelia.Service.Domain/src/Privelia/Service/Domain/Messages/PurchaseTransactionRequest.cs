/*
 * Carries a store purchase transaction's product, price text, identifiers and state. It is a plain
 * class with no data contract attributes.
 */
namespace Privelia.Service.Domain.Messages
{
    using System;
    using Privelia.Service.Domain.Model;

    /// <summary>
    /// The state of a purchase transaction of the store.
    /// </summary>
    public class PurchaseTransactionRequest
    {
        public string Title { get; set; }

        public string Error { get; set; }

        public string TransactionIdentifier { get; set; }

        public string Description { get; set; }

        public string FormattedPrice { get; set; }

        public string ProductIdentifier { get; set; }

        /// <summary>
        /// The date and quantity are nullable, so a transaction reported without them can still be
        /// carried.
        /// </summary>
        public DateTime? TransactionDate { get; set; }

        public PaymentTransactionState TransactionState { get; set; }

        public int? Quantity { get; set; }
    }
}
