/*
 * Stores JSON texts, a remote user state with a status code and purchase responses in a
 * ScriptableObject asset, edited as multi-line text areas. It looks up items by name and responses
 * by product id.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Selrolor.MinisRun
{
    [CreateAssetMenu(fileName = "VALVATOREditorSettings", menuName = "SO/VALVATOREditorSettings")]
    public class VALVATOREditorSettings : ScriptableObject
    {
        [Serializable]
        public class CDNItemDummy
        {
            public string CDNItemName;

            /// <summary>
            /// The TextArea shows 3 lines and grows to 6 before it scrolls.
            /// </summary>
            [TextArea(3, 6)]
            public string CDNItemJson;
        }

        [Serializable]
        public class PurchaseResponse
        {
            [TextArea(3, 6)]
            public string Response;
        }

        [TextAreaAttribute(3, 6)]
        public string AvailableCDNItemsJson;
        [SerializeField]
        private List<CDNItemDummy> CDNItems;

        [TextAreaAttribute(3, 6)]
        public string EXTConfig;

        [TextAreaAttribute(3, 6)]
        public string RemoteUserState;
        public int    RemoteUserStateCode;

        [TextAreaAttribute(3, 6)]
        public string IAPuPacks;

        [SerializeField]
        private List<PurchaseResponse> PurchaseResponses;

        public string GetCDNItemDummy(string name)
        {
            // Uses an exact, case-sensitive name match; the first hit wins, and a missing name
            // gives an empty string, not null.
            var item = CDNItems.Find(it => it.CDNItemName.Equals(name));
            return item != null ? item.CDNItemJson : string.Empty;
        }

        public string GetSuccessIapResponse(string productId)
        {
            // Returns the first response whose text contains productId anywhere, or an empty
            // string.
            var item = PurchaseResponses.Find(response => response.Response.Contains(productId));
            return item != null ? item.Response : string.Empty;
        }
    }
}
