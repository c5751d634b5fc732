/*
 * Keeps a local copy of a profile's purchase items, filled from a remote connector, and reports
 * in-app store purchase outcomes to the webservice, as a shared base for platform-specific
 * purchase services. GetPurchaseItemsForProfile reads the local repository and falls back to
 * RenewPurchaseItemsForProfile when nothing is stored; the renewal replaces the stored items
 * inside one repository transaction. Subclasses implement PurchasePrivelia and
 * CheckForUnConsumedPurchases, turn quantities into store product identifiers with
 * GetProductIdentifier and back with GetProductQuantityFromIdentifier, and pass store outcomes to
 * OnPurchaseResult. OnPurchaseResult registers completed purchases with the webservice, stores
 * them locally, and then raises PurchaseResultEvent.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Privelia.Mobile.Connectors.Contracts;
using Privelia.Mobile.Extensions;
using Privelia.Mobile.Model;
using Privelia.Mobile.Repository.Contracts;
using Privelia.Mobile.Services.Contracts;
using Privelia.Service.Domain;
using Privelia.Service.Domain.Messages;
using Privelia.Service.Domain.Model;
using Xamarin.Forms;

namespace Privelia.Mobile.Services
{
    [Preserve(Conditional = false)]
    public abstract class PurchaseService : IPurchaseService
    {
        /// <summary>
        /// Lower bound checked by GetProductIdentifier; a valid quantity must be even and lie
        /// between this and MaximumPriveliaPurchaseAmount inclusive.
        /// </summary>
        public const int MinimumPriveliaPurchaseAmount = 6;
        public const int MaximumPriveliaPurchaseAmount = 100;
        /// <summary>
        /// Quantity 20 formats to "nl.privelia.privelia.consumable_x20".
        /// GetProductQuantityFromIdentifier depends on this shape: the quantity follows the first
        /// underscore and a single leading character.
        /// </summary>
        protected const string ProductNameFormat = "nl.privelia.privelia.consumable_x{0}";

        private readonly IPurchaseItemConnector purchaseItemConnector;
        private readonly IPurchaseItemRepository purchaseItemRepository;

        /// <summary>
        /// Gets or sets the purchase result event.
        /// </summary>
        public event PurchaseResultDelegate PurchaseResultEvent;

        /// <summary>
        /// Initializes a new instance of the <see cref="PurchaseService"/> class.
        /// </summary>
        /// <param name="purchaseItemConnector">The purchase item connector.</param>
        /// <param name="purchaseItemRepository">The purchase item repository.</param>
        protected PurchaseService(
            IPurchaseItemConnector purchaseItemConnector,
            IPurchaseItemRepository purchaseItemRepository)
        {
            this.purchaseItemConnector = purchaseItemConnector;
            this.purchaseItemRepository = purchaseItemRepository;
        }

        /// <summary>
        /// Gets the purchase items for profile.
        /// </summary>
        /// <param name="profileId">The profile identifier.</param>
        /// <returns>
        /// List with PurchaseItems.
        /// </returns>
        public async Task<EntitiesResponse<PurchaseItem>> GetPurchaseItemsForProfile(Guid profileId)
        {
            try
            {
                var localItems = await this.purchaseItemRepository.GetPurchaseItemsForProfile(profileId);
                // An empty local result counts as a cache miss, so a profile with no stored
                // purchases goes to the connector on every call.
                if (localItems.Count == 0)
                {
                    var itemsFromService = await this.RenewPurchaseItemsForProfile(profileId);
                    return itemsFromService;
                }
                else
                {
                    // Stored items come back in repository order, while renewed items are sorted
                    // newest first.
                    return new EntitiesResponse<PurchaseItem>(localItems);
                }
            }
            catch (Exception ex)
            {
                Logger.Current.Error("Error while GetPurchaseItemsForProfile", ex);
                // Failures are logged and returned as an error response instead of being thrown to
                // the caller.
                return new EntitiesResponse<PurchaseItem>(GlobalResources.ErrorMessages.Something_went_wrong);
            }
        }

        public async Task<EntitiesResponse<PurchaseItem>> RenewPurchaseItemsForProfile(Guid profileId)
        {
            try
            {
                // Retrieve the PurchaseItems
                var serviceResponse = await this.purchaseItemConnector.GetPurchaseItemsForProfile();
                // When the call fails, the local store is left as it was and the connector's error
                // message is passed on at the end of this method.
                if (serviceResponse.Succeeded)
                {
                    // Convert to PurchaseItems
                    // And store the other purchaseitems in the local database
                    var resultList = serviceResponse.Entities.Select(this.GetPurchaseItem).ToList();

                    // The delete and the re-adds are passed to RunInTransaction together, so the
                    // stored items are replaced in one transaction.
                    await this.purchaseItemRepository.RunInTransaction(repository =>
                    {
                        repository.DeleteAll();

                        foreach (var purchaseItem in resultList)
                        {
                            repository.AddEntity(purchaseItem);
                        }
                    });

                    // Only the returned sequence is sorted by PurchaseDate descending; the items
                    // were added to the repository in the order the connector returned them.
                    return new EntitiesResponse<PurchaseItem>(resultList.OrderByDescending(p => p.PurchaseDate));
                    
                }
                else
                {
                    return new EntitiesResponse<PurchaseItem>(serviceResponse.ErrorMessage);
                }
            }
            catch (Exception ex)
            {
                Logger.Current.Error("Error while RenewPurchaseItemsForProfile", ex);
                return new EntitiesResponse<PurchaseItem>(GlobalResources.ErrorMessages.Something_went_wrong);
            }
        }

        /// <summary>
        /// Initiate purchase of a "Privelia token"
        /// </summary>
        public abstract void PurchasePrivelia(int quantity);

        /// <summary>
        /// Checks whether store updated its state to a final purchase state that is not yet stored in the Privelia webservice
        /// For example on Android this means checking whether there are any unconsumed managed purchases
        /// </summary>
        public abstract void CheckForUnConsumedPurchases();

        /// <summary>
        /// Checks run in order: minimum, then maximum, then parity. For example, 4 fails the
        /// minimum, 102 fails the maximum, 7 fails the parity check, and 20 gives
        /// "nl.privelia.privelia.consumable_x20".
        /// </summary>
        protected string GetProductIdentifier(int quantity)
        {
            if (quantity < MinimumPriveliaPurchaseAmount)
            {
                throw new ArgumentOutOfRangeException("quantity", string.Format("Quantity should be >= {0}", MinimumPriveliaPurchaseAmount));
            }
            if (quantity > MaximumPriveliaPurchaseAmount)
            {
                throw new ArgumentOutOfRangeException("quantity", string.Format("Quantity should be <= {0}", MaximumPriveliaPurchaseAmount));
            }
            if (quantity % 2 == 1)
            {
                throw new ArgumentOutOfRangeException("quantity", string.Format("Quantity should an even number"));
            }

            return string.Format(ProductNameFormat, quantity);
        }

        /// <summary>
        /// Trace for "nl.privelia.privelia.consumable_x20": splitting on '_' gives "x20" at index
        /// 1, dropping its first character leaves "20", and the method returns 20. An identifier
        /// without an underscore returns 0, and segments after the second underscore are ignored.
        /// Non-numeric text makes Convert.ToInt32 throw.
        /// </summary>
        protected int GetProductQuantityFromIdentifier(string identifier)
        {
            var splittedIdentifier = identifier.Split('_');
            if (splittedIdentifier.Length > 1)
            {
                var id = splittedIdentifier[1];
                id = id.Substring(1);   // Removes 'x'
                return Convert.ToInt32(id);
            }

            return 0;
        }

        /// <summary>
        /// An identifier without an underscore gives a description formatted with 0.
        /// </summary>
        protected string GetProductDescriptionFromIdentifier(string identifier)
        {
            var amount = this.GetProductQuantityFromIdentifier(identifier);
            return string.Format(GlobalResources.Strings.ProductPurchaseDescription_0, amount);
        }

        /// <summary>
        /// Starts the work with Task.Run and returns without awaiting it, so the ServiceResponse
        /// values built inside are not observed by this method. PurchaseResultEvent can be raised
        /// on a thread-pool thread, so handlers that touch the UI must marshal to the main thread
        /// themselves.
        /// </summary>
        protected void OnPurchaseResult(PurchaseResult purchaseResult)
        {
            Task.Run(async () =>
            {
                // Any non-null result whose state is not Purchased is passed straight to the
                // event, with no webservice call and no local storage.
                if (purchaseResult != null && purchaseResult.TransactionState != PaymentTransactionState.Purchased)
                {
                    if (this.PurchaseResultEvent != null)
                    {
                        this.PurchaseResultEvent(purchaseResult);
                    }

                    return new ServiceResponse();
                }
                else if (Device.OS == TargetPlatform.Android && purchaseResult != null && purchaseResult.TransactionState == PaymentTransactionState.Restored)
                {
                    // For some reason we don't get the state purchased
                    if (this.PurchaseResultEvent != null)
                    {
                        this.PurchaseResultEvent(null);
                    }

                    return new ServiceResponse();
                }
                else
                {
                    // Exceptions from the connector or the repository, or from a null
                    // purchaseResult reaching this branch, are logged and produce an error
                    // response, and no event is raised.
                    try
                    {
                        // Add purchase to webservice
                        var result = await this.purchaseItemConnector.UpdateTransaction(new PurchaseTransactionRequest()
                        {
                            Title = purchaseResult.Product == null ? null : purchaseResult.Product.Title,
                            Error = purchaseResult.Error,
                            TransactionDate = purchaseResult.TransactionDate.ConvertToUtcIfLocal(),
                            TransactionIdentifier = purchaseResult.TransactionIdentifier,
                            TransactionState = purchaseResult.TransactionState,
                            Description = purchaseResult.Product == null ? null : purchaseResult.Product.Description,
                            FormattedPrice = purchaseResult.Product == null ? null : purchaseResult.Product.FormattedPrice,
                            ProductIdentifier = purchaseResult.Product == null ? null : purchaseResult.Product.ProductIdentifier,
                            Quantity = purchaseResult.Product == null ? null : (int?)purchaseResult.Product.Quantity
                        });

                        // On success the webservice returns the stored purchase as a DTO, which is
                        // converted and written locally as an add or an update, matched by Id.
                        if (result.Succeeded)
                        {
                            var item = GetPurchaseItem(result.Entity);

                            // Add purchase to local storage
                            if (
                                await
                                    this.purchaseItemRepository.FindFirstEntityBy(x => x.Id == item.Id) ==
                                    null)
                            {
                                // There is no local item with this Id yet, so it is added.
                                await this.purchaseItemRepository.AddEntity(item);
                            }
                            else
                            {
                                // An item with this Id already exists, for example from an earlier
                                // renewal, so it is overwritten instead of duplicated.
                                await this.purchaseItemRepository.UpdateEntity(item);
                            }

                            // The event is raised only after the item has been written locally, so
                            // handlers that read the repository see the new purchase.
                            if (this.PurchaseResultEvent != null)
                            {
                                this.PurchaseResultEvent(purchaseResult);
                            }

                            return new ServiceResponse();
                        }
                        else
                        {
                            // When the webservice rejects the transaction, nothing is stored and
                            // no event is raised.
                            return new ServiceResponse(result.ErrorMessage);
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.Current.Error("Error while OnPurchaseResult", ex);
                        return new ServiceResponse(GlobalResources.ErrorMessages.Something_went_wrong);
                    }
                }
            });
        }

        /// <summary>
        /// Converts a webservice DTO into a local PurchaseItem. The purchase date is normalised
        /// with ConvertToUtcIfLocal, and IsDirty is false because the data has just come from the
        /// server.
        /// </summary>
        private PurchaseItem GetPurchaseItem(PurchaseItemDto purchaseItem)
        {
            return new PurchaseItem
            {
                Id = purchaseItem.Id,
                Description = purchaseItem.Description,
                PurchaseKey = purchaseItem.PurchaseKey,
                PurchaseDate = purchaseItem.PurchaseDate.ConvertToUtcIfLocal(),
                TransactionState = purchaseItem.TransactionState,
                Quantity = purchaseItem.Quantity,
                ProfileId = purchaseItem.ProfileId,
                IsDirty = false
            };
        }
    }
}
