/*
 * Data classes for inventory contents and item-use results. ItemUseDetailRaw keeps its value as
 * untyped LitJson JsonData and converts it only when asked.
 */
using System.Collections.Generic;
using System.Net.Sockets;

using UnityEngine;


namespace tproject.network.data
{
    public class Inventory
    {
        public Dictionary<string, Item> items;
        public Dictionary<string, Artifact> artifacts;
    }

    public class Artifact
    {
        public int id;
        public int grade;
    }

    public class Item
    {
        public int id;
        public int count;
    }
    public class ItemUseResult
    {
        public int itemId;
        public int count;
        public int cost;
        public int repeat;
        public List<ItemUseDetailRaw> results;
    }

    public class ItemUseDetailRaw
    {
        public string resultType;
        public LitJson.JsonData resultValue;

        /// <summary>
        /// Uses the explicit JsonData-to-long conversion, so it suits only numeric results.
        /// </summary>
        public long GetResultValue(){
            return (long)resultValue;
        }

        public Goods GetResultGoods()
        {
            // Writes the JsonData back to JSON text and maps that text into Goods, which serves
            // results whose value is an object rather than a number.
            return LitJson.JsonMapper.ToObject<Goods>(this.resultValue.ToJson());
        }
    }

    public class ItemUseDetail
    {
        public string resultType;
        public long resultValue;
    }
}
