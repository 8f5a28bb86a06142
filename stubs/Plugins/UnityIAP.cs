// Stand-in for Unity IAP (UnityEngine.Purchasing): the catalog comes from Resources/IAPProductCatalog.json, the store
// initialises at once, never approves a purchase (OnPurchaseFailed) and restores nothing.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UnityEngine.Purchasing
{
    public enum ProductType { Consumable, NonConsumable }
    public enum InitializationFailureReason { PurchasingUnavailable }
    public enum PurchaseFailureReason { PaymentDeclined }
    public enum PurchaseProcessingResult { Complete }

    public class StoreID
    {
        public string store;
        public string id;
    }

    public class ProductCatalogItem
    {
        public string id;
        public ProductType type;
        public decimal price;   // stand-in: the price the store stand-in shows
        public List<StoreID> allStoreIDs = new List<StoreID>();
    }

    // File format: {"products": [{"id": "...", "type": "Consumable" | "NonConsumable", "price": 0.99}, ...]}
    public class ProductCatalog
    {
        public List<ProductCatalogItem> products = new List<ProductCatalogItem>();

        public ICollection<ProductCatalogItem> allValidProducts { get { return products; } }

        public static ProductCatalog LoadDefaultCatalog()
        {
            string path = Path.Combine(AppContext.BaseDirectory, "Resources", "IAPProductCatalog.json");
            JsonSerializerOptions o = new JsonSerializerOptions { IncludeFields = true, PropertyNameCaseInsensitive = true };
            o.Converters.Add(new JsonStringEnumConverter());
            return JsonSerializer.Deserialize<ProductCatalog>(File.ReadAllText(path), o);
        }
    }

    public class IDs
    {
        internal readonly Dictionary<string, string> byStore = new Dictionary<string, string>();

        public void Add(string id, params string[] stores)
        {
            foreach (string s in stores)
            {
                byStore[s] = id;
            }
        }
    }

    public class StandardPurchasingModule
    {
        public static StandardPurchasingModule Instance() { return new StandardPurchasingModule(); }
    }

    public class ConfigurationBuilder
    {
        internal readonly List<ProductDefinition> products = new List<ProductDefinition>();

        public static ConfigurationBuilder Instance(StandardPurchasingModule module) { return new ConfigurationBuilder(); }

        public ConfigurationBuilder AddProduct(string id, ProductType type)
        {
            return AddProduct(id, type, null);
        }

        public ConfigurationBuilder AddProduct(string id, ProductType type, IDs storeIDs)
        {
            // The storeIDs argument is ignored and storeSpecificId is always the plain id, whereas
            // Unity IAP uses the per-store ID given through IDs.
            products.Add(new ProductDefinition { id = id, storeSpecificId = id, type = type });
            return this;
        }
    }

    public class ProductDefinition
    {
        public string id;
        public string storeSpecificId;
        public ProductType type;
    }

    public class ProductMetadata
    {
        public string localizedPriceString;
        public decimal localizedPrice;
    }

    public class Product
    {
        public ProductDefinition definition;
        public ProductMetadata metadata;
        public bool availableToPurchase = true;
    }

    public class ProductCollection
    {
        public Product[] all;

        public Product WithID(string id)
        {
            return all.FirstOrDefault(p => p.definition.id == id);
        }
    }

    // Test hook: a test approves a purchase itself with ((IStoreListener)impl).ProcessPurchase(new PurchaseEventArgs(product)).
    public class PurchaseEventArgs
    {
        public Product purchasedProduct;

        public PurchaseEventArgs(Product purchasedProduct) { this.purchasedProduct = purchasedProduct; }
    }

    public interface IStoreListener
    {
        void OnInitialized(IStoreController controller, IExtensionProvider extensions);
        void OnInitializeFailed(InitializationFailureReason error);
        void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason);
        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
    }

    public interface IStoreController
    {
        ProductCollection products { get; }
        void InitiatePurchase(Product product);
    }

    public interface IStoreExtension { }

    public interface IAppleExtensions : IStoreExtension
    {
        void RestoreTransactions(Action<bool> callback);
    }

    public interface IExtensionProvider
    {
        T GetExtension<T>() where T : IStoreExtension;
    }

    public static class UnityPurchasing
    {
        // Test hook: the controller handed out by the last Initialize (its products carry the catalog prices).
        public static IStoreController Controller { get; private set; }

        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            Dictionary<string, decimal> prices = ProductCatalog.LoadDefaultCatalog().products.ToDictionary(i => i.id, i => i.price);
            Store store = new Store { listener = listener, products = new ProductCollection() };
            store.products.all = builder.products.Select(d =>
            {
                decimal price;
                prices.TryGetValue(d.id, out price);
                // A product missing from the catalog gets price 0, shown as "$0.00". The price
                // string is always "$" plus two invariant decimals, whereas a real store formats
                // it in the player's currency.
                return new Product { definition = d, metadata = new ProductMetadata { localizedPrice = price, localizedPriceString = "$" + price.ToString("0.00", CultureInfo.InvariantCulture) } };
            }).ToArray();
            Controller = store;
            Debug.Log("Unity IAP: store ready with " + store.products.all.Length + " products");
            // The listener is called back synchronously, before Initialize returns, whereas Unity
            // IAP initialises asynchronously.
            listener.OnInitialized(store, store);
        }

        class Store : IStoreController, IExtensionProvider, IAppleExtensions
        {
            public IStoreListener listener;
            public ProductCollection products { get; set; }

            public void InitiatePurchase(Product product)
            {
                Debug.Log("Unity IAP: purchase of " + (product == null ? "unknown product" : product.definition.id) + " not paid");
                // The failure reaches the listener synchronously, inside InitiatePurchase, whereas
                // a real store answers later.
                listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
            }

            public T GetExtension<T>() where T : IStoreExtension
            {
                return this is T ? (T)(object)this : default(T);
            }

            public void RestoreTransactions(Action<bool> callback)
            {
                Debug.Log("Unity IAP: nothing to restore");
                callback(false);
            }
        }
    }
}
