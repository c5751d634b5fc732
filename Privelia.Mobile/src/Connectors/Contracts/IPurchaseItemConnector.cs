/*
 * Declares the purchase item calls: listing PurchaseItemDto entries without a profile argument,
 * and sending a transaction that returns one PurchaseItemDto in an EntityResponse.
 */
using System.Threading.Tasks;
using Privelia.Service.Domain.Messages;
using Privelia.Service.Domain.Model;

namespace Privelia.Mobile.Connectors.Contracts
{
	public interface IPurchaseItemConnector
	{
		Task<EntitiesResponse<PurchaseItemDto>> GetPurchaseItemsForProfile();
		Task<EntityResponse<PurchaseItemDto>> UpdateTransaction(PurchaseTransactionRequest purchaseTransactionRequest);
	}
}
