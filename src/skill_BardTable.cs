/*
 * Maps gate numbers to result_slot text, loaded from CSV by Load or from records by Load_FBDB, and
 * looked up by gate through Find_gate or FindAll_gate.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class skill_BardTable : TableLoader{
    private bool isLoaded = false;
    /// <summary>
    /// Row
    /// </summary>
    private List<Row> rowList = new List<Row>();
    public skill_BardTable() {       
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
        // Grid row 0 is skipped; each later row needs two cells, an empty gate cell becomes 0, and
        // the result_slot text is stored as read.
        string[][] grid = C2TPro.CsvParser2.Parse(csv);
        for (int i = 1; i < grid.Length; i++)
        {
            Row row = new Row();
            row.gate = (String.IsNullOrEmpty(grid[i][0])? 0: System.Convert.ToInt32(grid[i][0]));
            row.result_slot = (grid[i][1]);
            rowList.Add(row);
        }
        isLoaded = true;
    }

    /// <summary>
    /// datas must be a List&lt;object&gt;. Absent keys keep defaults, so a record without gate gets
    /// 0.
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
        isLoaded = true;
    }
    public int NumRows() {
        return rowList.Count;
    }

    public Row GetAt(int i) {
        // An index at or above NumRows returns null instead of throwing; a negative index still
        // throws.
        if(rowList.Count <= i) {
            return null;
        }
        return rowList[i];
    }

    public Row Find_gate(int find) {
        // Returns the first row with that gate, or null; a gate of 0 also matches rows whose gate
        // cell was empty.
        return rowList.Find(x => x.gate == find);
    } 

    public List<Row> FindAll_gate(int find) {
        return rowList.FindAll(x => x.gate == find);
    }

    /// <summary>
    /// Row
    /// </summary>
    public class Row {
        /// <summary>
        /// gate
        /// </summary>
        public int gate;
        /// <summary>
        /// result_slot
        /// </summary>
        public string result_slot;
    }
}
