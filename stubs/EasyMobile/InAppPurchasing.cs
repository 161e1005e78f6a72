// Stand-in for Easy Mobile's EasyMobile.InAppPurchasing, IAPProduct and EM_Settings (the app stores are not rebuilt):
// billing answers unpaid: the store does not initialize, no product is owned and every purchase fails.
using System;
using System.Collections.Generic;
using UnityEngine.Purchasing;
using UnityEngine.Purchasing.Security;

namespace EasyMobile
{
    public static class InAppPurchasing
    {
        public static event Action InitializeSucceeded;
        public static event Action InitializeFailed;
        public static event Action<IAPProduct> PurchaseCompleted;
        public static event Action<IAPProduct> PurchaseFailed;
        public static event Action<IAPProduct> PromotionalPurchaseIntercepted;

        public static void InitializePurchasing()
        {
            if (IsInitialized())
            {
                if (InitializeSucceeded != null)
                    InitializeSucceeded();
            }
            else if (InitializeFailed != null)
            {
                InitializeFailed();
            }
        }

        public static bool IsInitialized()
        {
            return false;
        }

        public static void Purchase(string productName)
        {
            IAPProduct produto = new IAPProduct(productName, string.Empty);

            if (IsProductOwned(productName))
            {
                if (PurchaseCompleted != null)
                    PurchaseCompleted(produto);
            }
            else if (PurchaseFailed != null)
            {
                PurchaseFailed(produto);
            }
        }

        public static void RestorePurchases()
        {
        }

        public static bool IsProductOwned(string productName)
        {
            return false;
        }

        public static IAPProduct[] GetAllIAPProducts()
        {
            return EM_Settings.InAppPurchasing.Products;
        }

        /// <summary>
        /// No store gives localized data here; callers fall back to IAPProduct.Price.
        /// </summary>
        public static ProductMetadata GetProductLocalizedData(string productName)
        {
            return null;
        }

        public static GooglePlayReceipt GetGooglePlayReceipt(string productName)
        {
            return null;
        }

        public static AppleInAppPurchaseReceipt GetAppleIAPReceipt(string productName)
        {
            return null;
        }

        public static void ContinueApplePromotionalPurchases()
        {
        }
    }

    public class IAPProduct
    {
        internal IAPProduct(string name, string price)
        {
            Name = name;
            Price = price;
        }

        public string Name { get; private set; }
        public string Price { get; private set; }
    }

    /// <summary>
    /// The product catalog lives in the Easy Mobile settings asset, which does not ship here: it is empty.
    /// </summary>
    public static class EM_Settings
    {
        static readonly IAPSettings inAppPurchasing = new IAPSettings();

        public static IAPSettings InAppPurchasing
        {
            get { return inAppPurchasing; }
        }
    }

    public class IAPSettings
    {
        readonly IAPProduct[] products = new IAPProduct[0];

        public IAPProduct[] Products
        {
            get { return products; }
        }
    }
}
