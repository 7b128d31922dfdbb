/*
 * Plain data classes for shop contents. Goods bundles gold with string-keyed count dictionaries,
 * PurchaseItem ties an id to Goods, and PayloadSkuPair holds two strings.
 */
using System.Collections.Generic;
using System.Net.Sockets;

using UnityEngine;


namespace tproject.network.data
{
    public class Goods
    {
        public long gold;
        /// <summary>
        /// These dictionaries start as null, not empty, until something assigns them.
        /// </summary>
        public Dictionary<string, int> items;
        public Dictionary<string, int> artifacts;
        public Dictionary<string, int> heroes;
    }

    public class PurchaseItem
    {
        public string id;
        public Goods goods;
        public bool activate;
    }

    public class PayloadSkuPair
    {
        public string payload;
        public string item;
    }
}
