// Stands in for Unity IAP, UnityEngine.Purchasing (plain stand-in). The store answers on the game loop a frame later:
// Initialize ends in OnInitialized; every purchase ends in OnPurchaseFailed(PaymentDeclined) (unpaid), except the next purchase
// of a product that a test's own StandInStore.SetPaid(id) call set paid, which goes through ProcessPurchase with a Google Play
// receipt carrying an empty signature. The game never calls SetPaid.
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;

namespace UnityEngine.Purchasing
{
    public enum ProductType
    {
        Consumable
    }

    public enum PurchaseProcessingResult
    {
        Complete
    }

    public enum PurchaseFailureReason
    {
        ProductUnavailable,
        PaymentDeclined
    }

    public enum InitializationFailureReason
    {
        NoProductsAvailable
    }

    public class ProductDefinition
    {
        public string id { get; private set; }

        // The stand-in store knows a product by the game's id.
        public string storeSpecificId
        {
            get { return id; }
        }

        public ProductDefinition(string id)
        {
            this.id = id;
        }
    }

    // Every product costs nothing in the stand-in store.
    public class ProductMetadata
    {
        public string isoCurrencyCode
        {
            get { return "USD"; }
        }

        public decimal localizedPrice
        {
            get { return 0m; }
        }
    }

    public class Product
    {
        public ProductDefinition definition { get; private set; }
        public ProductMetadata metadata { get; private set; }
        public string receipt { get; internal set; }

        // Every product of the stand-in store can be bought.
        public bool availableToPurchase
        {
            get { return true; }
        }

        internal Product(ProductDefinition definition)
        {
            this.definition = definition;
            metadata = new ProductMetadata();
        }
    }

    public class ProductCollection
    {
        public Product[] all { get; private set; }

        internal ProductCollection(Product[] products)
        {
            all = products;
        }

        public Product WithID(string id)
        {
            return all.FirstOrDefault(p => p.definition.id == id);
        }
    }

    public class PurchaseEventArgs
    {
        public Product purchasedProduct { get; private set; }

        internal PurchaseEventArgs(Product purchasedProduct)
        {
            this.purchasedProduct = purchasedProduct;
        }
    }

    public interface IStoreController
    {
        ProductCollection products { get; }
        void InitiatePurchase(Product product);
    }

    public interface IExtensionProvider
    {
    }

    public interface IStoreListener
    {
        void OnInitialized(IStoreController controller, IExtensionProvider extensions);
        void OnInitializeFailed(InitializationFailureReason error);
        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
        void OnPurchaseFailed(Product i, PurchaseFailureReason p);
    }

    public interface IPurchasingModule
    {
    }

    public class StandardPurchasingModule : IPurchasingModule
    {
        private static readonly StandardPurchasingModule _instance = new StandardPurchasingModule();

        public static StandardPurchasingModule Instance()
        {
            return _instance;
        }
    }

    public class ConfigurationBuilder
    {
        private readonly List<ProductDefinition> _products = new List<ProductDefinition>();

        /// <summary>
        /// Both purchasing modules are ignored here, while Unity IAP takes the store to talk to
        /// from them.
        /// </summary>
        public static ConfigurationBuilder Instance(IPurchasingModule first, params IPurchasingModule[] rest)
        {
            return new ConfigurationBuilder();
        }

        /// <summary>
        /// The product type is dropped here. Unity IAP keeps it on the ProductDefinition as its
        /// type.
        /// </summary>
        public ConfigurationBuilder AddProduct(string id, ProductType type)
        {
            if (!_products.Any(p => p.id == id))
            {
                _products.Add(new ProductDefinition(id));
            }
            return this;
        }

        internal List<ProductDefinition> Definitions
        {
            get { return _products; }
        }
    }

    public static class UnityPurchasing
    {
        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            StandInStore.Controller controller = new StandInStore.Controller(listener, builder.Definitions.Select(d => new Product(d)).ToArray());
            StandInStore.NextFrame(() =>
            {
                if (controller.products.all.Length == 0)
                {
                    listener.OnInitializeFailed(InitializationFailureReason.NoProductsAvailable);
                }
                else
                {
                    listener.OnInitialized(controller, controller);
                }
            });
        }
    }

    // The store's side: answers purchases (unpaid unless a test set the product paid) on the game loop.
    public static class StandInStore
    {
        private static FrameQueue _runner;
        private static readonly HashSet<string> _paid = new HashSet<string>();
        private static int _lastTransaction;

        // Test use only: the next purchase of this product is paid.
        public static void SetPaid(string productId)
        {
            _paid.Add(productId);
        }

        internal static void NextFrame(Action action)
        {
            if (_runner == null)
            {
                _runner = FrameQueue.Make("StandInStore");
            }
            _runner.Add(action);
        }

        internal class Controller : IStoreController, IExtensionProvider
        {
            private readonly IStoreListener _listener;

            public ProductCollection products { get; private set; }

            internal Controller(IStoreListener listener, Product[] all)
            {
                _listener = listener;
                products = new ProductCollection(all);
            }

            public void InitiatePurchase(Product product)
            {
                NextFrame(() =>
                {
                    if (product == null || !_paid.Remove(product.definition.id))
                    {
                        _listener.OnPurchaseFailed(product, product == null ? PurchaseFailureReason.ProductUnavailable : PurchaseFailureReason.PaymentDeclined);
                        return;
                    }
                    _lastTransaction++;
                    string transaction = "GPA.0000-" + _lastTransaction;
                    string json = JsonConvert.SerializeObject(new Dictionary<string, object>
                    {
                        { "orderId", transaction },
                        { "packageName", Application.identifier },
                        { "productId", product.definition.storeSpecificId },
                        { "purchaseTime", 0 },
                        { "purchaseState", 0 },
                        { "purchaseToken", "token-" + _lastTransaction }
                    });
                    string payload = JsonConvert.SerializeObject(new Dictionary<string, string> { { "json", json }, { "signature", string.Empty } });
                    product.receipt = JsonConvert.SerializeObject(new Dictionary<string, string>
                    {
                        { "Store", "GooglePlay" },
                        { "TransactionID", transaction },
                        { "Payload", payload }
                    });
                    // The listener's result is not read here. Unity IAP leaves a purchase pending
                    // when ProcessPurchase returns Pending, a value this stub's enum does not
                    // have.
                    _listener.ProcessPurchase(new PurchaseEventArgs(product));
                });
            }
        }
    }
}
