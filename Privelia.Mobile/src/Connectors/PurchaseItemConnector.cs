/*
 * Fetches a profile's purchase items and posts purchase transactions through the injected
 * connector client, and turns every failure into an error response instead of throwing. Each
 * method awaits the client inside a try block. A lost connection maps to the no-internet message,
 * and any other exception is logged and maps to a generic error message. Callers must therefore
 * check the response for errors, since catching exceptions will not see them.
 */
namespace Privelia.Mobile.Connectors
{
    using System;
    using System.Threading.Tasks;

    using Privelia.Mobile.Connectors.Contracts;
    using Privelia.Service.Domain;
    using Privelia.Service.Domain.Messages;
    using Privelia.Mobile.Exceptions;
    using Privelia.Mobile.GlobalResources;

    [Preserve(Conditional = false)]
    public class PurchaseItemConnector : IPurchaseItemConnector
    {
        /// <summary>
        /// Set by the constructor and shared by both methods, so all network access goes through
        /// it.
        /// </summary>
        private readonly IConnectorClient client;

        public PurchaseItemConnector(IConnectorClient client)
        {
            this.client = client;
        }

        /// <inheritdoc />
        public async Task<EntitiesResponse<Privelia.Service.Domain.Model.PurchaseItemDto>> GetPurchaseItemsForProfile()
        {
            try
            {
                // Only the route is passed, so this method sends no profile id of its own.
                return await this.client.InvokeApiAsync<EntitiesResponse<Privelia.Service.Domain.Model.PurchaseItemDto>>("purchases/getpurchaseitemsforprofile");
            }
            catch (NoInternetConnectionException e)
            {
                Logger.Current.Error("GetPurchaseItemsForProfile no internet connection", e);
                return new EntitiesResponse<Privelia.Service.Domain.Model.PurchaseItemDto>(ErrorMessages.NoInternetConnectivity);
            }
            catch (Exception e)
            {
                Logger.Current.Error("GetPurchaseItemsForProfile failed", e);
                return new EntitiesResponse<Privelia.Service.Domain.Model.PurchaseItemDto>(ErrorMessages.Something_went_wrong);
            }
        }

        public async Task<EntityResponse<Privelia.Service.Domain.Model.PurchaseItemDto>> UpdateTransaction(PurchaseTransactionRequest purchaseTransactionRequest)
        {
            try
            {
                // The request object is sent as the body, and the reply is read as a response
                // holding a single purchase item.
                return await this.client.InvokeApiAsync<PurchaseTransactionRequest, EntityResponse<Privelia.Service.Domain.Model.PurchaseItemDto>>("purchases/updateTransaction", purchaseTransactionRequest);
            }
            catch (NoInternetConnectionException e)
            {
                Logger.Current.Error("BuyLikes no internet connection", e);
                return new EntityResponse<Privelia.Service.Domain.Model.PurchaseItemDto>(ErrorMessages.NoInternetConnectivity);
            }
            catch (Exception e)
            {
                Logger.Current.Error("BuyLikes failed", e);
                return new EntityResponse<Privelia.Service.Domain.Model.PurchaseItemDto>(ErrorMessages.Something_went_wrong);
            }
        }
    }
}
