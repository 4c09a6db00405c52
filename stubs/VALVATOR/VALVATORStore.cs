// Plain stand-in of the VALVATOR services SDK (written from the callers in src/): the store's product catalogue, read from the in-app products the game ships (Resources BalancingData/ShopIAPsBalancing): a product's price is its proposed price, its pack holds its items under the names the game's purchase validation reads.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

namespace VALVATOR
{
    internal static class VALVATORStore
    {
        [Serializable]
        class Catalogue
        {
            public Product[] dataArray;
        }

        [Serializable]
        class Product
        {
            public string productid;
            public float proposedprice;
            public string[] itemtype;
            public int[] amount;
            public int[] index;
        }

        [Serializable]
        class Pack
        {
            public string id;
            public List<PackItem> items = new List<PackItem>();
        }

        [Serializable]
        class PackItem
        {
            public string name;
            public long amount;
        }

        static Product[] s_Products;

        // The shipped catalogue doesn't change while the game runs: read it once.
        static Product[] Products()
        {
            if (s_Products == null)
            {
                TextAsset file = Resources.Load<TextAsset>("BalancingData/ShopIAPsBalancing");
                s_Products = file == null ? new Product[0] : JsonUtility.FromJson<Catalogue>(file.text).dataArray;
            }
            return s_Products;
        }

        internal static string Price(string productId)
        {
            Product product = Products().FirstOrDefault(p => p.productid == productId);
            return product == null ? null : "$" + product.proposedprice.ToString("0.00", CultureInfo.InvariantCulture);
        }

        // A currency of index 1 is the hard one (diamonds), else soft (coins); a character or a
        // companion is an unlock; the one chest sold for money is the epic one.
        internal static string Packs()
        {
            var packs = new List<string>();
            foreach (Product product in Products())
            {
                var pack = new Pack { id = product.productid };
                for (int i = 0; i < product.itemtype.Length; i++)
                {
                    string name = product.itemtype[i] == "Currency" ? (product.index[i] == 1 ? "diamonds" : "coins")
                        : product.itemtype[i] == "Chest" ? "chestEpic" : "unlock";
                    pack.items.Add(new PackItem { name = name, amount = product.amount[i] });
                }
                packs.Add(JsonUtility.ToJson(pack));
            }
            return "[" + string.Join(",", packs) + "]";
        }
    }
}
