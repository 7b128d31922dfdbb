/*
 * Holds skill rows loaded either from CSV text by Load or from a list of records by Load_FBDB, and
 * both loaders clear and refill the same list. Rows are read through GetRowList, GetAt or the Find
 * helpers, which exist for id, name, icon, tier and description but not for adv_type, type or
 * value. IsLoaded turns true once either loader finishes.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class skillTable : TableLoader{
    private bool isLoaded = false;
    /// <summary>
    /// Row
    /// </summary>
    private List<Row> rowList = new List<Row>();
    public skillTable() {
    }

    public bool IsLoaded()
    {
        return isLoaded;
    }

    public List<Row> GetRowList()
    {
        return rowList;
    }

    public override void Load (string csv)
    {
        rowList.Clear();
        // The loop starts at 1, so grid row 0 never becomes a Row; every later row needs at least
        // eight cells, or the indexing below throws.
        string[][] grid = C2TPro.CsvParser2.Parse(csv);
        for (int i = 1; i < grid.Length; i++)
        {
            Row row = new Row();
            // Numeric columns turn an empty cell into 0 and throw FormatException on text that is
            // not an integer; string columns are stored as read.
            row.id = (String.IsNullOrEmpty(grid[i][0])? 0: System.Convert.ToInt32(grid[i][0]));
            row.name = (grid[i][1]);
            row.icon = (grid[i][2]);
            row.tier = (String.IsNullOrEmpty(grid[i][3])? 0: System.Convert.ToInt32(grid[i][3]));
            row.description = (grid[i][4]);
            row.adv_type = (String.IsNullOrEmpty(grid[i][5])? 0: System.Convert.ToInt32(grid[i][5]));
            row.type = (String.IsNullOrEmpty(grid[i][6])? 0: System.Convert.ToInt32(grid[i][6]));
            row.value = (String.IsNullOrEmpty(grid[i][7])? 0: System.Convert.ToInt32(grid[i][7]));
            rowList.Add(row);
        }
        isLoaded = true;
    }

    public override void Load_FBDB(System.Object datas)
    {
        List<System.Object> itemList = (List<System.Object>)datas;
        rowList.Clear();
        for (var i = 0; i < itemList.Count; i++)
        {
            Row row = new Row();
            string jsonData = LitJson.JsonMapper.ToJson(itemList[i]);
            // JsonUtility matches keys to Row field names, so a record that lacks tier or value
            // leaves that field at 0.
            row = JsonUtility.FromJson<Row>(jsonData);
            rowList.Add(row);
        }
        isLoaded = true;
    }
    public int NumRows() {
        return rowList.Count;
    }

    public Row GetAt(int i) {
        // Returns null for an index at or past the end; a negative index throws from the list
        // indexer.
        if(rowList.Count <= i) {
            return null;
        }
        return rowList[i];
    }

    public Row Find_id(int find) {
        // Ids are not checked for uniqueness, so when ids repeat, Find_id returns the first in
        // load order and FindAll_id returns all of them.
        return rowList.Find(x => x.id == find);
    } 

    public List<Row> FindAll_id(int find) {
        return rowList.FindAll(x => x.id == find);
    }

    public Row Find_name(string find) {
        return rowList.Find(x => x.name == find);
    } 

    public List<Row> FindAll_name(string find) {
        return rowList.FindAll(x => x.name == find);
    }

    public Row Find_icon(string find) {
        return rowList.Find(x => x.icon == find);
    } 

    public List<Row> FindAll_icon(string find) {
        return rowList.FindAll(x => x.icon == find);
    }

    public Row Find_tier(int find) {
        return rowList.Find(x => x.tier == find);
    } 

    public List<Row> FindAll_tier(int find) {
        return rowList.FindAll(x => x.tier == find);
    }

    public Row Find_description(string find) {
        return rowList.Find(x => x.description == find);
    } 

    public List<Row> FindAll_description(string find) {
        return rowList.FindAll(x => x.description == find);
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
        /// icon
        /// </summary>
        public string icon;
        /// <summary>
        /// tier
        /// </summary>
        public int tier;
        /// <summary>
        /// description
        /// </summary>
        public string description;
        /// <summary>
        /// adv_type
        /// </summary>
        public int adv_type;
        /// <summary>
        /// type
        /// </summary>
        public int type;
        /// <summary>
        /// value
        /// </summary>
        public int value;
    }
}
