// Stand-in for Unity IAP's UnityEngine.Purchasing.ProductMetadata and UnityEngine.Purchasing.Security receipts (the
// stores are not rebuilt): plain data, never filled here since no store gives metadata or receipts.
using System;

namespace UnityEngine.Purchasing
{
    public class ProductMetadata
    {
        public string localizedPriceString;
        public string localizedTitle;
        public string localizedDescription;
    }
}

namespace UnityEngine.Purchasing.Security
{
    public enum GooglePurchaseState
    {
        Purchased,
        Cancelled,
        Refunded
    }

    public class GooglePlayReceipt
    {
        public string packageName;
        public string productID;
        public string transactionID;
        public string purchaseToken;
        public DateTime purchaseDate;
        public GooglePurchaseState purchaseState;
    }

    public class AppleInAppPurchaseReceipt
    {
        public string productID;
        public string transactionID;
        public string originalTransactionIdentifier;
        public int quantity;
        public DateTime purchaseDate;
        public DateTime originalPurchaseDate;
        public DateTime cancellationDate;
        public DateTime subscriptionExpirationDate;
    }
}
