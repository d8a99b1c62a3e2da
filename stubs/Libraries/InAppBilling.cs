// Stand-in for Plugin.InAppBilling (CrossInAppBilling and its abstractions): a store that knows every product
// asked for and answers "not purchased" (PurchaseAsync gives null).
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Plugin.InAppBilling.Abstractions;

namespace Plugin.InAppBilling
{
    public static class CrossInAppBilling
    {
        private static readonly InAppBillingImplementation current = new InAppBillingImplementation();

        public static bool IsSupported { get; set; } = true;

        public static IInAppBilling Current
        {
            get { return current; }
        }
    }

    public class InAppBillingImplementation : IInAppBilling
    {
        public bool IsConnected { get; private set; }

        public Task<bool> ConnectAsync(ItemType itemType)
        {
            IsConnected = true;
            return Task.FromResult(true);
        }

        public Task DisconnectAsync()
        {
            IsConnected = false;
            return Task.CompletedTask;
        }

        public Task<IEnumerable<InAppBillingProduct>> GetProductInfoAsync(ItemType itemType, params string[] productIds)
        {
            // Every id asked for comes back as a product named by that id; the real plugin returns
            // only the products the store knows.
            var products = productIds.Select(id => new InAppBillingProduct { ProductId = id, Name = id });
            return Task.FromResult(products.ToList().AsEnumerable());
        }

        public Task<InAppBillingPurchase> PurchaseAsync(string productId, ItemType itemType, string payload)
        {
            if (!IsConnected)
                throw new InAppBillingPurchaseException(PurchaseError.ServiceUnavailable);
            // Once connected, this always gives null, so no purchase ever completes; the real
            // plugin returns the purchase the store made.
            return Task.FromResult<InAppBillingPurchase>(null);
        }
    }
}

namespace Plugin.InAppBilling.Abstractions
{
    public enum ItemType
    {
        InAppPurchase,
        Subscription
    }

    public enum PurchaseError
    {
        AppStoreUnavailable,
        BillingUnavailable,
        PaymentInvalid,
        PaymentNotAllowed,
        ServiceUnavailable
    }

    public class InAppBillingPurchaseException : System.Exception
    {
        public InAppBillingPurchaseException(PurchaseError error)
            : base("Purchase failed: " + error)
        {
            PurchaseError = error;
        }

        public PurchaseError PurchaseError { get; }
    }

    public class InAppBillingProduct
    {
        public string ProductId { get; set; }

        public string Name { get; set; }
    }

    public class InAppBillingPurchase
    {
    }

    public interface IInAppBilling
    {
        Task<bool> ConnectAsync(ItemType itemType);

        Task DisconnectAsync();

        Task<IEnumerable<InAppBillingProduct>> GetProductInfoAsync(ItemType itemType, params string[] productIds);

        Task<InAppBillingPurchase> PurchaseAsync(string productId, ItemType itemType, string payload);
    }
}
