using UnityEngine;
using System;
using System.Collections.Generic;
using LitJson;

public class shopitemlistTable : TableLoader{
    /// <summary>
    /// Row
    /// </summary>
    private List<Row> rowList = new List<Row>();
    public shopitemlistTable() {        
    }

    /// <summary>
    /// datas must be a List&lt;object&gt;. Each record maps onto fields by name through JSON, so
    /// absent keys keep defaults such as id 0 or null strings.
    /// </summary>
    public override void Load_FBDB(System.Object datas)
    {
        List<System.Object> itemList = (List<System.Object>)datas;
        rowList.Clear();
        for (var i = 0; i < itemList.Count; i++)
        {
            Row row = new Row();
            string jsonData = LitJson.JsonMapper.ToJson(itemList[i]);
            row = JsonUtility.FromJson<Row>(jsonData);
            rowList.Add(row);
        }
    }

    /// <summary>
    /// Row
    /// </summary>
    public class Row {
        /// <summary>
        /// id
        /// </summary>
        public int id;
        /// <summary>
        /// name
        /// </summary>
        public string name;
        /// <summary>
        /// desc
        /// </summary>
        public string desc;
        /// <summary>
        /// quantity
        /// </summary>
        public long quantity;
        /// <summary>
        /// pricetype
        /// </summary>
        public string pricetype;
        /// <summary>
        /// price
        /// </summary>
        public float price;
        /// <summary>
        /// iconname
        /// </summary>
        public string iconname;
        /// <summary>
        /// sku
        /// </summary>
        public string sku;
        public string onestore;
        /// <summary>
        /// infourl
        /// </summary>
        public int infourl;
        /// <summary>
        /// linkitem
        /// </summary>
        public int linkitem;
        /// <summary>
        /// category
        /// </summary>
        public string category;
        /// <summary>
        /// server
        /// </summary>
        public string server;
    }

    /// <summary>
    /// Returns the live list, which Load_FBDB clears and refills.
    /// </summary>
    public List<Row> GetAll() {
        return rowList;
    }

    /// <summary>
    /// Returns the first row with this id, or null when none matches; later rows sharing the id are
    /// never returned.
    /// </summary>
    public Row GetData_ID(int id)
    {
        if (rowList == null)
            return null;

        return rowList.Find(x => x.id == id);
    }

}
