// Stand-in for OnePF OpenIAB, the billing plug-in: not the store. It answers unpaid: init reports billing
// supported, the inventory holds nothing and a purchase fails. Only a test's own call to recordPaid
// marks a SKU paid; then the inventory holds it, its purchase succeeds and consuming it removes it.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace OnePF
{
    public enum OptionsVerifyMode { VERIFY_EVERYTHING }

    public enum SearchStrategy { INSTALLER_THEN_BEST_FIT }

    public class Options
    {
        public bool checkInventory;
        public OptionsVerifyMode verifyMode;
        public string[] prefferedStoreNames;
        public string[] availableStoreNames;
        public Dictionary<string, string> storeKeys;
        public SearchStrategy storeSearchStrategy;
    }

    public static class OpenIAB_Android
    {
        public const string STORE_GOOGLE = "com.google.play";
    }

    public class Purchase
    {
        public string Sku { get; internal set; }

        public override string ToString()
        {
            return "Purchase " + Sku;
        }
    }

    public class Inventory
    {
        readonly Dictionary<string, Purchase> purchases = new Dictionary<string, Purchase>();

        internal Inventory(IEnumerable<string> skus)
        {
            foreach (string sku in skus)
                purchases[sku] = new Purchase { Sku = sku };
        }

        public Purchase GetPurchase(string sku)
        {
            Purchase purchase;
            purchases.TryGetValue(sku, out purchase);
            return purchase;
        }

        public override string ToString()
        {
            return "Inventory of " + purchases.Count + " purchase(s)";
        }
    }

    public static class OpenIABEventManager
    {
        public static Action billingSupportedEvent;
        public static Action<string> billingNotSupportedEvent;
        public static Action<Inventory> queryInventorySucceededEvent;
        public static Action<string> queryInventoryFailedEvent;
        public static Action<Purchase> purchaseSucceededEvent;
        public static Action<int, string> purchaseFailedEvent;
        public static Action<Purchase> consumePurchaseSucceededEvent;
        public static Action<string> consumePurchaseFailedEvent;
    }

    public static class OpenIAB
    {
        static readonly HashSet<string> paid = new HashSet<string>();

        // For a test's own use only.
        public static void recordPaid(string sku)
        {
            paid.Add(sku);
        }

        /// <summary>
        /// This does nothing in this stub; in OpenIAB it registers the store-specific SKU for the
        /// game's SKU.
        /// </summary>
        public static void mapSku(string sku, string storeName, string storeSku)
        {
        }

        /// <summary>
        /// The options are ignored here and billingSupportedEvent fires before init returns;
        /// OpenIAB itself reports only after it has connected to a store.
        /// </summary>
        public static void init(Options options)
        {
            if (OpenIABEventManager.billingSupportedEvent != null)
                OpenIABEventManager.billingSupportedEvent();
        }

        public static void queryInventory(string[] skus)
        {
            if (OpenIABEventManager.queryInventorySucceededEvent != null)
                OpenIABEventManager.queryInventorySucceededEvent(new Inventory(paid));
        }

        public static void purchaseProduct(string sku, string developerPayload)
        {
            if (!paid.Contains(sku))
            {
                if (OpenIABEventManager.purchaseFailedEvent != null)
                    OpenIABEventManager.purchaseFailedEvent(-1005, "The purchase of " + sku + " was not paid");
                return;
            }
            if (OpenIABEventManager.purchaseSucceededEvent != null)
                OpenIABEventManager.purchaseSucceededEvent(new Purchase { Sku = sku });
        }

        public static void consumeProduct(Purchase purchase)
        {
            if (!paid.Remove(purchase.Sku))
            {
                if (OpenIABEventManager.consumePurchaseFailedEvent != null)
                    OpenIABEventManager.consumePurchaseFailedEvent(purchase.Sku + " is not owned");
                return;
            }
            if (OpenIABEventManager.consumePurchaseSucceededEvent != null)
                OpenIABEventManager.consumePurchaseSucceededEvent(purchase);
        }
    }
}
