// Stand-in for the Unity IAP store (UnityEngine.Purchasing; billing is not rebuilt): it reports
// that it is ready on a later frame and answers unpaid for every product, unless a test's own call
// marks a product owned.
using System;
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
    public class CodelessIAPStoreListener
    {
        /// <summary>Game seconds the store takes to get ready.</summary>
        public static float InitSeconds = 1f;

        readonly HashSet<string> owned = new HashSet<string>();

        static CodelessIAPStoreListener()
        {
            Engine.Resetting += () => Instance = new CodelessIAPStoreListener();
        }

        public static CodelessIAPStoreListener Instance { get; private set; } = new CodelessIAPStoreListener();

        public void AddInitCallback(Action<bool> callback) => Engine.Later(() => callback(true), InitSeconds);

        public bool IsAlreadyBuyItem(string productId) => owned.Contains(productId);

        /// <summary>For tests only: the product counts as bought.</summary>
        public void MarkOwned(string productId) => owned.Add(productId);
    }

    public class Product
    {
        public Product(string id) => definition = new ProductDefinition { id = id };

        public ProductDefinition definition { get; }
    }

    public class ProductDefinition
    {
        public string id { get; set; }
    }

    public enum PurchaseFailureReason { PurchasingUnavailable, ExistingPurchasePending, ProductUnavailable, SignatureInvalid, UserCancelled, PaymentDeclined, DuplicateTransaction, Unknown }
}
