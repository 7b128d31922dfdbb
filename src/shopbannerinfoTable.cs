/*
 * Keeps shop banner records loaded by Load_FBDB, each converted to a Row with url, position and
 * datauid, and GetAll returns the live list.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using LitJson;

public class shopbannerinfoTable : TableLoader{
    /// <summary>
    /// Row
    /// </summary>
    private List<Row> rowList = new List<Row>();
    public shopbannerinfoTable() {        
    }

    public override void Load_FBDB(System.Object datas)
    {
        // datas must be a List<object>; each element is written out as JSON by LitJson and read
        // back by JsonUtility, so only keys named like Row fields are kept.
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
        /// url
        /// </summary>
        public string url;
        /// <summary>
        /// position
        /// </summary>
        public int position;
        /// <summary>
        /// datauid
        /// </summary>
        public string datauid;
    }

    public List<Row> GetAll() {
        return rowList;
    }

}
