// Plain stand-in of the VALVATOR services SDK (written from the callers in src/): billing; it answers unpaid. It knows the product ids the game checks, priced from the store catalogue (VALVATORStore), and every purchase fails unless a test sets TestPurchasesSucceed.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace VALVATOR
{
    public class VALVATORPurchaseManager
    {
        // Set by tests only; nothing in the game or the player sets it.
        public static bool TestPurchasesSucceed;

        // PurchaseState's codes.
        const int Purchased = 0;
        const int Error = 2;

        readonly List<string> productIds = new List<string>();
        bool configured;

        public event Action OnConfigurationSuccess;
        public event Action OnConfigurationFailed;
        public event Action<string> OnPurchaseSucceeded;
        public event Action<string> OnPurchaseFailed;
        public event Action<string> OnPurchasesRestored;
        public event Action<string> OnLoadedValidIAPProducts;

        [Serializable]
        class PurchaseResult
        {
            public string itemId;
            public bool justRestore;
            public int purchaseState;
        }

        // productIds is a comma-joined list, e.g. "a,b,c".
        public void CheckBillingAvailable(string productIds)
        {
            this.productIds.Clear();
            this.productIds.AddRange(productIds.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries));
            VALVATORRunner.After(0, () =>
            {
                configured = true;
                OnConfigurationSuccess?.Invoke();
            });
        }

        public bool IsPurchasingAvailable() => configured;

        public string GetPrice(string productId) => productIds.Contains(productId) ? VALVATORStore.Price(productId) : null;

        public string GetValidIAPProducts() => "[]";

        public void StartPurchasing(string productId)
        {
            bool paid = TestPurchasesSucceed && productIds.Contains(productId);
            VALVATORRunner.Print("purchase " + productId + (paid ? ": paid (test)" : ": not paid"));
            string result = JsonUtility.ToJson(new PurchaseResult { itemId = productId, purchaseState = paid ? Purchased : Error });
            VALVATORRunner.After(0, () =>
            {
                if (paid)
                    OnPurchaseSucceeded?.Invoke(result);
                else
                    OnPurchaseFailed?.Invoke(result);
            });
        }

        // Nothing was ever paid, so nothing comes back.
        public void RestorePurchases()
        {
            VALVATORRunner.After(0, () => OnPurchasesRestored?.Invoke("[]"));
        }

        public void ConsumePurchase(string productId)
        {
            VALVATORRunner.Print("consume " + productId);
        }
    }
}
