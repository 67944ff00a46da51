// Stand-in for the app store's billing service that initializeInAppPurchases talks to. It answers on a
// later frame, as a store does: every purchase as not paid, unless a test has marked the product bought
// (MarkBought is for tests alone); a restore succeeds and returns the bought non-consumables, which is
// nothing unless a test said so.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Billing
{
    public enum ProductType { Consumable, NonConsumable }

    public static class Store
    {
        static readonly Dictionary<string, ProductType> products = new Dictionary<string, ProductType>();
        static readonly HashSet<string> bought = new HashSet<string>();

        public static void AddProduct(string productId, ProductType type) => products[productId] = type;

        /// <summary>For tests alone: the store will answer this product as paid.</summary>
        public static void MarkBought(string productId) => bought.Add(productId);

        public static void Purchase(string productId, System.Action<string, bool> onAnswer)
        {
            Engine.Later(() =>
            {
                bool paid = products.ContainsKey(productId) && bought.Contains(productId);
                if (paid && products[productId] == ProductType.Consumable) bought.Remove(productId);
                onAnswer(productId, paid);
            });
        }

        public static void Restore(System.Action<bool, List<string>> onAnswer)
        {
            Engine.Later(() => onAnswer(true, bought.Where(id => products.TryGetValue(id, out ProductType t) && t == ProductType.NonConsumable).ToList()));
        }

        internal static void Reset()
        {
            bought.Clear();
        }
    }
}
