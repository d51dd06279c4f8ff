/*
 * Sets up Unity IAP once with every listed id as a consumable, starts purchases by list index and
 * reports paid products to successCall subscribers. Initialization runs asynchronously, and the
 * controller and extensions are stored as statics in OnInitialized, so later instances skip setup.
 * Index and id convert both ways through the _products array.
 */
using System;
using UnityEngine;
using UnityEngine.Purchasing;

namespace HyperStore
{
    // The game's in-app store, over Unity IAP. Rewards are given by StoreUI when a purchase is paid (successCall).
    public class HyperStoreManager : MonoBehaviour, IStoreListener
    {
        /// <summary>
        /// Holds the last awakened instance; StoreButtonUI reaches the store through it.
        /// </summary>
        public static HyperStoreManager instance;

        // Indexes as StoreUI.PurchaseCompleted rewards them.
        public static string[] _products =
        {
            "gems_20",              // 0: 20 gems
            "gems_50",              // 1: 50 gems
            "gems_100",             // 2: 100 gems
            "gems_150_coins_3000",  // 3: 150 gems + 3000 coins
            "special_deal_0",       // 4: special deal
            "special_deal_1",       // 5: special deal
            "special_deal_2"        // 6: special deal
        };

        /// <summary>
        /// Static, so the controller outlives this component; Start only initializes while it is
        /// still null.
        /// </summary>
        public static IStoreController m_StoreController;
        private static IExtensionProvider m_StoreExtensionProvider;

        /// <summary>
        /// Static event, so subscribers stay attached across instances and must unsubscribe
        /// themselves.
        /// </summary>
        public static event Action<Product> successCall;

        void Awake()
        {
            instance = this;
        }

        void Start()
        {
            if (m_StoreController == null)
            {
                InitializePurchasing();
            }
        }

        public void InitializePurchasing()
        {
            // Stops a second initialization once both the controller and the extensions are
            // stored.
            if (IsInitialized())
            {
                return;
            }
            ConfigurationBuilder builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
            for (int i = 0; i < _products.Length; i++)
            {
                builder.AddProduct(_products[i], ProductType.Consumable);
            }
            // The result arrives later through OnInitialized or OnInitializeFailed.
            UnityPurchasing.Initialize(this, builder);
        }

        public bool IsInitialized()
        {
            // Both fields are set together in OnInitialized, so either being null means setup has
            // not succeeded.
            return m_StoreController != null && m_StoreExtensionProvider != null;
        }

        public void BuyProductID(int index)
        {
            if (!IsInitialized())
            {
                Debug.Log("BuyProductID FAIL. Not initialized.");
                return;
            }
            // The index must lie within _products; any other index throws
            // IndexOutOfRangeException.
            Product product = m_StoreController.products.WithID(_products[index]);
            if (product != null && product.availableToPurchase)
            {
                Debug.Log(string.Format("Purchasing product asychronously: '{0}'", product.definition.id));
                // The outcome arrives later, through ProcessPurchase on success or
                // OnPurchaseFailed.
                m_StoreController.InitiatePurchase(product);
            }
            else
            {
                Debug.Log("BuyProductID: FAIL. Not purchasing product, either is not found or is not available for purchase: " + _products[index]);
            }
        }

        public string GetProductNameByIndex(int index)
        {
            if (IsInitialized())
            {
                Product product = m_StoreController.products.WithID(_products[index]);
                if (product != null)
                {
                    return product.metadata.localizedTitle;
                }
            }
            // Falls back to the raw product id before initialization or when the store has no such
            // product.
            return _products[index];
        }

        public static int GetIndexWithID(Product product)
        {
            if (product == null)
            {
                return -1;
            }
            // Returns the product's position in _products: "gems_100" gives 2, and an unlisted id
            // gives -1, as does a null product.
            return Array.IndexOf(_products, product.definition.id);
        }

        public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
        {
            Debug.Log("OnInitialized: PASS");
            // Both values are kept so that IsInitialized becomes true.
            m_StoreController = controller;
            m_StoreExtensionProvider = extensions;
        }

        public void OnInitializeFailed(InitializationFailureReason error)
        {
            Debug.Log("OnInitializeFailed InitializationFailureReason:" + error);
        }

        public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
            // Subscribers run synchronously, before the purchase is reported back.
            if (successCall != null)
            {
                successCall(args.purchasedProduct);
            }
            // Complete tells Unity IAP the transaction is finished, including when no subscriber
            // is attached.
            return PurchaseProcessingResult.Complete;
        }

        public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
        {
            Debug.Log(string.Format("OnPurchaseFailed: FAIL. Product: '{0}', PurchaseFailureReason: {1}", product == null ? "?" : product.definition.id, failureReason));
        }
    }
}
