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
        ExistingPurchasePending,
        ProductUnavailable,
        SignatureInvalid,
        UserCancelled,
        PaymentDeclined,
        DuplicateTransaction,
        Unknown
    }

    public enum InitializationFailureReason
    {
        PurchasingUnavailable,
        NoProductsAvailable,
        AppNotKnown
    }

    public class ProductDefinition
    {
        public string id { get; private set; }
        public string storeSpecificId { get; private set; }
        public ProductType type { get; private set; }

        public ProductDefinition(string id, string storeSpecificId, ProductType type)
        {
            this.id = id;
            this.storeSpecificId = storeSpecificId;
            this.type = type;
        }

        public ProductDefinition(string id, ProductType type) : this(id, id, type)
        {
        }
    }

    public class ProductMetadata
    {
        public string localizedPriceString { get; private set; }
        public string localizedTitle { get; private set; }
        public string localizedDescription { get; private set; }
        public string isoCurrencyCode { get; private set; }
        public decimal localizedPrice { get; private set; }

        public ProductMetadata(string priceString, string title, string description, string currencyCode, decimal localizedPrice)
        {
            localizedPriceString = priceString;
            localizedTitle = title;
            localizedDescription = description;
            isoCurrencyCode = currencyCode;
            this.localizedPrice = localizedPrice;
        }
    }

    public class Product
    {
        public ProductDefinition definition { get; private set; }
        public ProductMetadata metadata { get; private set; }
        public bool availableToPurchase { get; private set; }
        public string receipt { get; internal set; }

        public bool hasReceipt
        {
            get { return !string.IsNullOrEmpty(receipt); }
        }

        internal Product(ProductDefinition definition)
        {
            this.definition = definition;
            metadata = new ProductMetadata("$0.00", definition.id, string.Empty, "USD", 0m);
            availableToPurchase = true;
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
        void InitiatePurchase(string productId);
        void ConfirmPendingPurchase(Product product);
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

        public static ConfigurationBuilder Instance(IPurchasingModule first, params IPurchasingModule[] rest)
        {
            return new ConfigurationBuilder();
        }

        public ConfigurationBuilder AddProduct(string id, ProductType type)
        {
            if (!_products.Any(p => p.id == id))
            {
                _products.Add(new ProductDefinition(id, type));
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
    public class StandInStore : MonoBehaviour
    {
        private static StandInStore _runner;
        private static readonly Queue<Action> _pending = new Queue<Action>();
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
                _pending.Clear();
                GameObject go = new GameObject("StandInStore");
                go.hideFlags = HideFlags.HideAndDontSave;
                DontDestroyOnLoad(go);
                _runner = go.AddComponent<StandInStore>();
            }
            _pending.Enqueue(action);
        }

        private void Update()
        {
            for (int n = _pending.Count; n > 0; n--)
            {
                _pending.Dequeue()();
            }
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

            public void InitiatePurchase(string productId)
            {
                InitiatePurchase(products.WithID(productId));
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
                    _listener.ProcessPurchase(new PurchaseEventArgs(product));
                });
            }

            public void ConfirmPendingPurchase(Product product)
            {
            }
        }
    }
}
