/*
 * Declares listing and renewing purchase items per profile Guid, buying a quantity, and a check
 * for unconsumed purchases. PurchaseResultEvent is a PurchaseResultDelegate that takes a
 * PurchaseResult.
 */
using System;
using System.Threading.Tasks;
using Privelia.Mobile.Model;
using Privelia.Mobile.Repository.Contracts;
using Privelia.Mobile.Connectors;
using Privelia.Mobile.Services.Messages;
using Privelia.Mobile.Connectors.Contracts;
using Privelia.Service.Domain.Messages;

namespace Privelia.Mobile.Services.Contracts
{
	public delegate void PurchaseResultDelegate(PurchaseResult result);
	
	public interface IPurchaseService
	{
		event PurchaseResultDelegate PurchaseResultEvent;
		
		Task<EntitiesResponse<PurchaseItem>> GetPurchaseItemsForProfile (Guid profileId);

		/// <summary>
		/// Returns nothing; PurchaseResultEvent is the only member here that carries a
		/// PurchaseResult.
		/// </summary>
		void PurchasePrivelia (int quantity);
		
		Task<EntitiesResponse<PurchaseItem>> RenewPurchaseItemsForProfile (Guid profileId);

		void CheckForUnConsumedPurchases ();
	} 
}
