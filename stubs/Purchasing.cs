// Stand-in for Unity IAP (UnityEngine.Purchasing): a billing service whose every purchase is refused (unpaid), unless a test's own call approves the next one.
using System;
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
    public enum ProductType
    {
        Consumable,
        NonConsumable,
        Subscription
    }

    public enum PurchaseProcessingResult
    {
        Complete,
        Pending
    }

    public enum PurchaseFailureReason
    {
        PurchasingUnavailable,
        ProductUnavailable,
        PaymentDeclined
    }

    public enum InitializationFailureReason
    {
        PurchasingUnavailable,
        NoProductsAvailable
    }

    public class ProductDefinition
    {
        public string id { get; }
        public ProductType type { get; }

        public ProductDefinition(string id, ProductType type)
        {
            this.id = id;
            this.type = type;
        }
    }

    public class ProductMetadata
    {
        public string localizedTitle { get; }
        public string localizedPriceString { get; }

        public ProductMetadata(string localizedTitle, string localizedPriceString)
        {
            this.localizedTitle = localizedTitle;
            this.localizedPriceString = localizedPriceString;
        }
    }

    public class Product
    {
        public ProductDefinition definition { get; }
        public ProductMetadata metadata { get; }
        public bool availableToPurchase { get; }

        internal Product(ProductDefinition definition, ProductMetadata metadata, bool availableToPurchase)
        {
            this.definition = definition;
            this.metadata = metadata;
            this.availableToPurchase = availableToPurchase;
        }
    }

    public class ProductCollection
    {
        readonly List<Product> products;

        internal ProductCollection(List<Product> products)
        {
            this.products = products;
        }

        public Product[] all
        {
            get { return products.ToArray(); }
        }

        public Product WithID(string id)
        {
            return products.Find(p => p.definition.id == id);
        }
    }

    public class PurchaseEventArgs
    {
        public Product purchasedProduct { get; }

        internal PurchaseEventArgs(Product purchasedProduct)
        {
            this.purchasedProduct = purchasedProduct;
        }
    }

    /// <summary>
    /// Empty in this stub, while Unity IAP's extension provider has GetExtension for store-specific
    /// extensions.
    /// </summary>
    public interface IExtensionProvider
    {
    }

    public interface IStoreController
    {
        ProductCollection products { get; }
        void InitiatePurchase(Product product);
    }

    public interface IStoreListener
    {
        void OnInitialized(IStoreController controller, IExtensionProvider extensions);
        void OnInitializeFailed(InitializationFailureReason error);
        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
        void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason);
    }

    public interface IPurchasingModule
    {
    }

    public class StandardPurchasingModule : IPurchasingModule
    {
        static readonly StandardPurchasingModule module = new StandardPurchasingModule();

        public static StandardPurchasingModule Instance()
        {
            return module;
        }
    }

    public class ConfigurationBuilder
    {
        internal readonly List<ProductDefinition> products = new List<ProductDefinition>();

        public static ConfigurationBuilder Instance(IPurchasingModule first, params IPurchasingModule[] rest)
        {
            // Both module arguments are ignored and each call returns a fresh empty builder,
            // whereas Unity IAP configures its stores from the given modules.
            return new ConfigurationBuilder();
        }

        public ConfigurationBuilder AddProduct(string id, ProductType type)
        {
            products.RemoveAll(p => p.id == id);
            products.Add(new ProductDefinition(id, type));
            return this;
        }
    }

    /// <summary>
    /// What the store console holds (title and price text per product id) and the test-only approval.
    /// The host program registers the catalogue before the store is initialized.
    /// </summary>
    public static class StoreConsole
    {
        public class Entry
        {
            public string Title;
            public string Price;
        }

        public static readonly Dictionary<string, Entry> Catalogue = new Dictionary<string, Entry>();

        internal static bool nextPurchasePaid;

        public static void Register(string id, string title, string price)
        {
            Catalogue[id] = new Entry { Title = title, Price = price };
        }

        /// <summary>Test only: the next purchase is paid (once), so the store calls ProcessPurchase.</summary>
        public static void ApproveNextPurchaseForTest()
        {
            nextPurchasePaid = true;
        }
    }

    public static class UnityPurchasing
    {
        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            if (builder.products.Count == 0)
            {
                Console.WriteLine("billing: no products to initialize");
                listener.OnInitializeFailed(InitializationFailureReason.NoProductsAvailable);
                return;
            }
            List<Product> products = new List<Product>();
            foreach (ProductDefinition definition in builder.products)
            {
                StoreConsole.Entry entry;
                if (StoreConsole.Catalogue.TryGetValue(definition.id, out entry))
                    products.Add(new Product(definition, new ProductMetadata(entry.Title, entry.Price), true));
                else
                    products.Add(new Product(definition, new ProductMetadata(definition.id, string.Empty), false));
            }
            // Initialization finishes synchronously inside this call, whereas Unity IAP reports
            // the result to the listener asynchronously, after Initialize returns.
            listener.OnInitialized(new StoreController(listener, new ProductCollection(products)), new ExtensionProvider());
        }

        class ExtensionProvider : IExtensionProvider
        {
        }

        class StoreController : IStoreController
        {
            readonly IStoreListener listener;

            public StoreController(IStoreListener listener, ProductCollection products)
            {
                this.listener = listener;
                this.products = products;
            }

            public ProductCollection products { get; }

            public void InitiatePurchase(Product product)
            {
                if (product == null || !product.availableToPurchase)
                {
                    Console.WriteLine("billing: purchase of " + (product == null ? "?" : product.definition.id) + " refused (unavailable)");
                    listener.OnPurchaseFailed(product, PurchaseFailureReason.ProductUnavailable);
                    return;
                }
                if (!StoreConsole.nextPurchasePaid)
                {
                    Console.WriteLine("billing: purchase of " + product.definition.id + " refused (unpaid)");
                    listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
                    return;
                }
                StoreConsole.nextPurchasePaid = false;
                Console.WriteLine("billing: purchase of " + product.definition.id + " paid");
                // The Complete or Pending result is ignored here; Unity IAP keeps a Pending
                // purchase open until it is confirmed.
                listener.ProcessPurchase(new PurchaseEventArgs(product));
            }
        }
    }
}
