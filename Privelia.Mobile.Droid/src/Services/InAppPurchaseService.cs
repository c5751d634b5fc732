using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Privelia.Mobile.Connectors.Contracts;
using Privelia.Mobile.Model;
using Privelia.Mobile.Repository.Contracts;
using Privelia.Mobile.Services;
using Privelia.Service.Domain.Model;
using Xamarin.InAppBilling;
using BillingProduct = Xamarin.InAppBilling.Product;
using Product = Privelia.Mobile.Model.Product;

namespace Privelia.Mobile.Droid.Services
{
	/// <summary>
	/// Android implementation of the <see cref="PurchaseService"/>: buys and consumes Privelia products through
	/// Google Play in-app billing.
	/// </summary>
	public class InAppPurchaseService : PurchaseService
	{
		// The app's licence key of the Google Play developer console.
		private const string PublicKey = "YOUR_GOOGLE_PLAY_LICENSE_KEY";

		private readonly InAppBillingServiceConnection connection;
		private BillingProduct pendingProduct;
		private string pendingPayload;

		/// <summary>
		/// Initializes a new instance of the <see cref="InAppPurchaseService"/> class.
		/// </summary>
		/// <param name="purchaseItemConnector">The purchase item connector.</param>
		/// <param name="purchaseItemRepository">The purchase item repository.</param>
		public InAppPurchaseService(IPurchaseItemConnector purchaseItemConnector, IPurchaseItemRepository purchaseItemRepository)
			: base(purchaseItemConnector, purchaseItemRepository)
		{
			// The Forms context must be an Activity, or the cast throws. The event handlers are
			// only wired in OnConnected.
			connection = new InAppBillingServiceConnection((Activity)global::Xamarin.Forms.Forms.Context, PublicKey);
			connection.OnConnected += OnConnected;
			connection.Connect();
		}

		/// <summary>
		/// Buys the product of the given number of Privelia; the answer is reported through the purchase result.
		/// </summary>
		public override async void PurchasePrivelia(int quantity)
		{
			// This is async void, so every exception is caught here and reported as a failed
			// result instead of escaping.
			try
			{
				var productId = GetProductIdentifier(quantity);
				var products = await connection.BillingHandler.QueryInventoryAsync(new List<string> { productId }, ItemType.Product);
				var product = products.FirstOrDefault(p => p.ProductId == productId);
				if (product == null)
				{
					OnPurchaseResult(new PurchaseResult(GlobalResources.ErrorMessages.Something_went_wrong));
					return;
				}

				// Kept for the cancel callback, which receives no product.
				pendingProduct = product;
				// A new payload for each purchase; it also serves as the transaction id of
				// cancelled and failed results.
				pendingPayload = Guid.NewGuid().ToString("N");
				connection.BillingHandler.BuyProduct(product, pendingPayload);
			}
			catch (Exception ex)
			{
				Logger.Current.Error("Error while purchasing", ex);
				OnPurchaseResult(new PurchaseResult(GlobalResources.ErrorMessages.Something_went_wrong));
			}
		}

		/// <summary>
		/// Consumes the purchases that were paid but not consumed yet.
		/// </summary>
		public override void CheckForUnConsumedPurchases()
		{
			// Each owned product is consumed so it can be bought again, and is reported as
			// purchased.
			foreach (var purchase in connection.BillingHandler.GetPurchases(ItemType.Product))
			{
				connection.BillingHandler.ConsumePurchase(purchase);
				OnPurchaseResult(CreateResult(purchase.ProductId, purchase.OrderId, PaymentTransactionState.Purchased, null));
			}
		}

		/// <summary>
		/// Hands the answer of the store's purchase screen to the billing handler.
		/// </summary>
		public void HandleActivityResult(int requestCode, Result resultCode, Intent data)
		{
			connection.BillingHandler.HandleActivityResult(requestCode, resultCode, data);
		}

		private void OnConnected()
		{
			connection.BillingHandler.OnProductPurchased += (response, purchase, purchaseData, purchaseSignature) =>
			{
				// Consumed at once so the same product can be bought again; the order id becomes
				// the transaction id.
				connection.BillingHandler.ConsumePurchase(purchase);
				OnPurchaseResult(CreateResult(purchase.ProductId, purchase.OrderId, PaymentTransactionState.Purchased, null));
			};
			connection.BillingHandler.OnUserCanceled += () =>
			{
				// Cleared after reporting, so a cancel is reported once per purchase.
				if (pendingProduct != null)
				{
					OnPurchaseResult(CreateResult(pendingProduct.ProductId, pendingPayload, PaymentTransactionState.Cancelled, "Cancelled"));
					pendingProduct = null;
				}
			};
			connection.BillingHandler.OnProductPurchasedError += (responseCode, sku) =>
			{
				OnPurchaseResult(CreateResult(sku, pendingPayload, PaymentTransactionState.Failed, "Error " + responseCode));
			};
		}

		/// <summary>
		/// Title and description both come from the description lookup.
		/// </summary>
		private PurchaseResult CreateResult(string productId, string transactionIdentifier, PaymentTransactionState state, string error)
		{
			return new PurchaseResult
			{
				Product = new Product
				{
					ProductIdentifier = productId,
					Title = GetProductDescriptionFromIdentifier(productId),
					Description = GetProductDescriptionFromIdentifier(productId),
					Quantity = GetProductQuantityFromIdentifier(productId)
				},
				TransactionIdentifier = transactionIdentifier,
				TransactionDate = DateTime.UtcNow,
				TransactionState = state,
				Error = error
			};
		}
	}
}
