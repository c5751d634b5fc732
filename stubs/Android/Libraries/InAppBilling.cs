// Stand-in for Xamarin.InAppBilling (Google Play billing): the store knows the products asked for, and the purchase screen answers every purchase unpaid (cancelled) through the activity's OnActivityResult. Only a test may set InAppBillingHandler.PaidForTests to have purchases answered paid.
namespace Xamarin.InAppBilling
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using Android.App;
    using Android.Content;

    /// <summary>Kinds of store items.</summary>
    public static class ItemType
    {
        public const string Product = "inapp";
        public const string Subscription = "subs";
    }

    /// <summary>Handles the connection becoming ready.</summary>
    public delegate void OnConnectedDelegate();

    /// <summary>Handles a finished purchase.</summary>
    public delegate void OnProductPurchasedDelegate(int response, Purchase purchase, string purchaseData, string purchaseSignature);

    /// <summary>Handles a purchase that failed.</summary>
    public delegate void OnProductPurchaseErrorDelegate(int responseCode, string sku);

    /// <summary>Handles a purchase the user cancelled.</summary>
    public delegate void OnUserCanceledDelegate();

    /// <summary>Handles a consumed purchase.</summary>
    public delegate void OnPurchaseConsumedDelegate(string token);

    /// <summary>
    /// A product of the store.
    /// </summary>
    public class Product
    {
        public string ProductId { get; set; }

        public string Type { get; set; }

        public string Title { get; set; }

        public string Description { get; set; }

        public string Price { get; set; }
    }

    /// <summary>
    /// A purchase of a product.
    /// </summary>
    public class Purchase
    {
        public string OrderId { get; set; }

        public string PackageName { get; set; }

        public string ProductId { get; set; }

        public long PurchaseTime { get; set; }

        public int PurchaseState { get; set; }

        public string DeveloperPayload { get; set; }

        public string PurchaseToken { get; set; }
    }

    /// <summary>
    /// The connection to the store's billing service.
    /// </summary>
    public class InAppBillingServiceConnection
    {
        private readonly Activity activity;

        public InAppBillingServiceConnection(Activity activity, string publicKey)
        {
            this.activity = activity;
        }

        public event OnConnectedDelegate OnConnected;

        public bool Connected { get; private set; }

        public InAppBillingHandler BillingHandler { get; private set; }

        public void Connect()
        {
            this.BillingHandler = new InAppBillingHandler(this.activity);
            this.Connected = true;
            this.OnConnected?.Invoke();
        }

        public void Disconnect()
        {
            this.Connected = false;
        }
    }

    /// <summary>
    /// Queries, buys and consumes products.
    /// </summary>
    public class InAppBillingHandler
    {
        private const int PurchaseRequestCode = 1001;
        private static readonly List<Purchase> Owned = new List<Purchase>();
        private readonly Activity activity;
        private Product pending;
        private string pendingPayload;

        internal InAppBillingHandler(Activity activity)
        {
            this.activity = activity;
        }

        public event OnProductPurchasedDelegate OnProductPurchased;

        public event OnProductPurchaseErrorDelegate OnProductPurchasedError;

        public event OnUserCanceledDelegate OnUserCanceled;

        public event OnPurchaseConsumedDelegate OnPurchaseConsumed;

        /// <summary>
        /// Whether the purchase screen answers paid. Set by tests only; no start, setting or app code sets it.
        /// </summary>
        public static bool PaidForTests { get; set; }

        public Task<IList<Product>> QueryInventoryAsync(IList<string> skuList, string itemType)
        {
            IList<Product> products = skuList.Select(sku => new Product { ProductId = sku, Type = itemType, Title = sku, Description = sku }).ToList();
            return Task.FromResult(products);
        }

        /// <summary>
        /// Opens the store's purchase screen; its answer comes back through the activity's OnActivityResult.
        /// </summary>
        public void BuyProduct(Product product, string developerPayload)
        {
            this.pending = product;
            this.pendingPayload = developerPayload;
            var paid = PaidForTests;
            Xamarin.Forms.Device.BeginInvokeOnMainThread(() =>
                this.activity.PerformActivityResult(PurchaseRequestCode, paid ? Result.Ok : Result.Canceled, new Intent()));
        }

        public void HandleActivityResult(int requestCode, Result resultCode, Intent data)
        {
            if (requestCode != PurchaseRequestCode || this.pending == null)
            {
                return;
            }

            var product = this.pending;
            this.pending = null;
            if (resultCode != Result.Ok)
            {
                this.OnUserCanceled?.Invoke();
                return;
            }

            var purchase = new Purchase
            {
                OrderId = Guid.NewGuid().ToString("N"),
                PackageName = this.activity.PackageName,
                ProductId = product.ProductId,
                PurchaseTime = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(),
                DeveloperPayload = this.pendingPayload,
                PurchaseToken = Guid.NewGuid().ToString("N")
            };
            lock (Owned)
            {
                Owned.Add(purchase);
            }

            this.OnProductPurchased?.Invoke(0, purchase, string.Empty, string.Empty);
        }

        /// <summary>
        /// The purchases owned and not yet consumed.
        /// </summary>
        public IList<Purchase> GetPurchases(string itemType)
        {
            lock (Owned)
            {
                return Owned.ToList();
            }
        }

        public bool ConsumePurchase(Purchase purchase)
        {
            lock (Owned)
            {
                if (Owned.RemoveAll(p => p.PurchaseToken == purchase.PurchaseToken) == 0)
                {
                    this.OnProductPurchasedError?.Invoke(8, purchase.ProductId);
                    return false;
                }
            }

            this.OnPurchaseConsumed?.Invoke(purchase.PurchaseToken);
            return true;
        }
    }
}
