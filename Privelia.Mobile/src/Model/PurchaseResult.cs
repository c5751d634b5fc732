/*
 * Carries the outcome of a purchase: the product, transaction date and identifier, an error text
 * and the transaction state.
 */
using System;
using Privelia.Service.Domain.Model;

namespace Privelia.Mobile.Model
{
	public class PurchaseResult
	{
		/// <summary>
		/// Builds a failed result by setting the state to Error next to the message.
		/// </summary>
		public PurchaseResult (string errorMessage)
		{
			TransactionState = PaymentTransactionState.Error;
			Error = errorMessage;
		}

		public PurchaseResult ()
		{
		}

		public Product Product { get; set; }

		public DateTime? TransactionDate {
			get;
			set;
		}

		public string TransactionIdentifier { get; set; }

		public string Error { get; set; }

		public PaymentTransactionState TransactionState { get; set; }
	}

}
