/*
 * Holds a ship rank table as a list of rows, filled either from CSV text by Load or from a list of
 * records by Load_FBDB, and read through GetRowList, GetAt or the Find helpers. Both loaders clear
 * and refill the same list instance, so a list reference taken earlier from GetRowList shows the
 * new rows after a reload. IsLoaded turns true when either loader finishes. Each of the ten Row
 * columns has a Find helper that returns the first match and a FindAll helper that returns every
 * match.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Globalization;

public class ship_rankTable : TableLoader{
    /// <summary>
    /// False until a loader completes; Load_FBDB sets it back to false while it rebuilds the list.
    /// </summary>
    private bool isLoaded = false;
    /// <summary>
    /// Row
    /// </summary>
    private List<Row> rowList = new List<Row>();
    public ship_rankTable() {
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
        // The loop below skips grid row 0, and each later row needs at least ten cells, or reading
        // grid[i][9] throws IndexOutOfRangeException.
        string[][] grid = C2TPro.CsvParser2.Parse(csv);
        for (int i = 1; i < grid.Length; i++)
        {
            Row row = new Row();
            // The rank text is stored exactly as read, and lookups by rank compare it exactly and
            // case-sensitively.
            row.ship_rank = (grid[i][0]);
            // An empty cell becomes 0; this int column is parsed with no culture argument, so text
            // such as "1.5" throws FormatException.
            row.rate = (String.IsNullOrEmpty(grid[i][1])? 0: System.Convert.ToInt32(grid[i][1]));
            // Convert.ToSingle parses with the invariant culture, so "1.5" reads the same whatever
            // the device's decimal separator.
            row.speed = (String.IsNullOrEmpty(grid[i][2])? 0f: System.Convert.ToSingle(grid[i][2], CultureInfo.InvariantCulture));
            row.max_gold = (String.IsNullOrEmpty(grid[i][3])? 0f: System.Convert.ToSingle(grid[i][3], CultureInfo.InvariantCulture));
            row.max_object = (String.IsNullOrEmpty(grid[i][4])? 0f: System.Convert.ToSingle(grid[i][4], CultureInfo.InvariantCulture));
            row.max_trade = (String.IsNullOrEmpty(grid[i][5])? 0f: System.Convert.ToSingle(grid[i][5], CultureInfo.InvariantCulture));
            row.hp = (String.IsNullOrEmpty(grid[i][6])? 0f: System.Convert.ToSingle(grid[i][6], CultureInfo.InvariantCulture));
            row.bp_add = (String.IsNullOrEmpty(grid[i][7])? 0f: System.Convert.ToSingle(grid[i][7], CultureInfo.InvariantCulture));
            row.tp_add = (String.IsNullOrEmpty(grid[i][8])? 0f: System.Convert.ToSingle(grid[i][8], CultureInfo.InvariantCulture));
            row.ep_add = (String.IsNullOrEmpty(grid[i][9])? 0f: System.Convert.ToSingle(grid[i][9], CultureInfo.InvariantCulture));
            rowList.Add(row);
        }
        // Set only after every row parses.
        isLoaded = true;
    }

    public override void Load_FBDB(System.Object datas)
    {
        // Throws InvalidCastException unless datas is a List<object>. Each element is turned into
        // JSON text so that Unity's JsonUtility can map its keys onto Row fields by name, and keys
        // that are absent leave the field at its default, 0 or null.
        List<System.Object> itemList = (List<System.Object>)datas;
        isLoaded = false;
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
        // An index at or past the end returns null, but a negative index still reaches the list
        // indexer and throws ArgumentOutOfRangeException.
        if(rowList.Count <= i) {
            return null;
        }
        return rowList[i];
    }

    public Row Find_ship_rank(string find) {
        // Returns the first row in load order whose rank matches, or null when none does.
        return rowList.Find(x => x.ship_rank == find);
    } 

    public List<Row> FindAll_ship_rank(string find) {
        // Returns a new list, which is empty when nothing matches.
        return rowList.FindAll(x => x.ship_rank == find);
    }

    public Row Find_rate(int find) {
        return rowList.Find(x => x.rate == find);
    } 

    public List<Row> FindAll_rate(int find) {
        return rowList.FindAll(x => x.rate == find);
    }

    public Row Find_speed(float find) {
        // Floats are compared with exact equality, so Find_speed(0f) matches every row whose speed
        // cell was empty, since Load turns those cells into 0f, while a computed value that
        // differs only in its last bit finds nothing.
        return rowList.Find(x => x.speed == find);
    } 

    public List<Row> FindAll_speed(float find) {
        return rowList.FindAll(x => x.speed == find);
    }

    public Row Find_max_gold(float find) {
        return rowList.Find(x => x.max_gold == find);
    } 

    public List<Row> FindAll_max_gold(float find) {
        return rowList.FindAll(x => x.max_gold == find);
    }

    public Row Find_max_object(float find) {
        return rowList.Find(x => x.max_object == find);
    } 

    public List<Row> FindAll_max_object(float find) {
        return rowList.FindAll(x => x.max_object == find);
    }

    public Row Find_max_trade(float find) {
        return rowList.Find(x => x.max_trade == find);
    } 

    public List<Row> FindAll_max_trade(float find) {
        return rowList.FindAll(x => x.max_trade == find);
    }

    public Row Find_hp(float find) {
        return rowList.Find(x => x.hp == find);
    } 

    public List<Row> FindAll_hp(float find) {
        return rowList.FindAll(x => x.hp == find);
    }

    public Row Find_bp_add(float find) {
        return rowList.Find(x => x.bp_add == find);
    } 

    public List<Row> FindAll_bp_add(float find) {
        return rowList.FindAll(x => x.bp_add == find);
    }

    public Row Find_tp_add(float find) {
        return rowList.Find(x => x.tp_add == find);
    } 

    public List<Row> FindAll_tp_add(float find) {
        return rowList.FindAll(x => x.tp_add == find);
    }

    public Row Find_ep_add(float find) {
        return rowList.Find(x => x.ep_add == find);
    } 

    public List<Row> FindAll_ep_add(float find) {
        return rowList.FindAll(x => x.ep_add == find);
    }

    /// <summary>
    /// Row
    /// </summary>
    public class Row {
        /// <summary>
        /// ship_rank
        /// </summary>
        public string ship_rank;
        /// <summary>
        /// rate
        /// </summary>
        public int rate;
        /// <summary>
        /// speed
        /// </summary>
        public float speed;
        /// <summary>
        /// max_gold
        /// </summary>
        public float max_gold;
        /// <summary>
        /// max_object
        /// </summary>
        public float max_object;
        /// <summary>
        /// max_trade
        /// </summary>
        public float max_trade;
        /// <summary>
        /// hp
        /// </summary>
        public float hp;
        /// <summary>
        /// bp_add
        /// </summary>
        public float bp_add;
        /// <summary>
        /// tp_add
        /// </summary>
        public float tp_add;
        /// <summary>
        /// ep_add
        /// </summary>
        public float ep_add;
    }
}
