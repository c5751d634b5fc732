/*
 * Stands in for the purchase item connector with fixed data. The profile's purchases are a single
 * item, and a transaction update returns a newly built item of the same shape that ignores the
 * request.
 */
namespace Privelia.Mobile.Connectors.Mocks
{
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using Privelia.Mobile.Connectors.Contracts;
    using Privelia.Service.Domain;
    using Privelia.Service.Domain.Messages;
    using Privelia.Service.Domain.Model;
    using System;

    [Preserve(Conditional = false)]
    public class PurchaseItemConnectorMock : IPurchaseItemConnector
    {
        public Task<EntitiesResponse<PurchaseItemDto>> GetPurchaseItemsForProfile()
        {
            var list = new List<PurchaseItemDto>();

            // Quantity 100 and purchased 35 days before now, with a new random id on each call.
            list.Add(
                new PurchaseItemDto{ Description ="Test", Id = System.Guid.NewGuid(), Quantity = 100, PurchaseDate = System.DateTime.Now.AddDays(-35)});

            return Task.FromResult<EntitiesResponse<PurchaseItemDto>>(new EntitiesResponse<PurchaseItemDto>(list));
        }

        public Task<EntityResponse<PurchaseItemDto>> UpdateTransaction(PurchaseTransactionRequest purchaseTransactionRequest)
        {
            // The returned item's id is new, so it never equals the id from
            // GetPurchaseItemsForProfile.
            return Task.FromResult<EntityResponse<PurchaseItemDto>>(new EntityResponse<PurchaseItemDto>(new PurchaseItemDto { Description = "Test", Id = System.Guid.NewGuid(), Quantity = 100, PurchaseDate = System.DateTime.Now.AddDays(-35) }));
        }
    }
}
