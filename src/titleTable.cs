/*
 * Holds title rows loaded either from CSV text or from a list of database objects, and offers
 * linear lookups by each column. Both loaders clear the list first and set isLoaded only once
 * every row has parsed, so a conversion error leaves isLoaded unchanged and the list partly
 * filled. Each lookup scans the whole list: Find returns the first match or null, and FindAll
 * returns a possibly empty new list.
 */
using System;
using System.Collections.Generic;
using LitJson;
using C2TPro;
using UnityEngine;

public class titleTable : TableLoader
{
	bool isLoaded = false;
	List<Row> rowList = new List<Row>();

	public titleTable()
	{
	}

	public bool IsLoaded()
	{
		return isLoaded;
	}

	public List<titleTable.Row> GetRowList()
	{
		return this.rowList;
	}

	public override void Load(string csv)
	{
		rowList.Clear ();

		string [][] grid = CsvParser2.Parse(csv);
		// Starts at 1 to skip the header row; each row must have at least four cells or indexing
		// throws.
		for (int i = 1; i < grid.Length; i++) {
			var r = new Row ();
			// Empty numeric cells become 0; non-numeric text throws FormatException.
			r.id = string.IsNullOrEmpty (grid[i][0]) ? 0 : Convert.ToInt32 (grid[i][0]);
			r.title = grid[i][1];
			r.honor = grid[i][2];
			r.max_rp_value = string.IsNullOrEmpty (grid[i][3]) ? 0 : Convert.ToInt64 (grid[i][3]);
			rowList.Add (r);
		}

		isLoaded = true;
	}

	public override void Load_FBDB(object datas)
	{
		List<object> objList = (List<object>)datas;

		rowList.Clear();
		for (int i = 0; i < objList.Count; ++i)
		{
			var r = new Row();
			// Round-trips each object through LitJson text so JsonUtility can fill the Row fields
			// whose names match the keys.
			string json = JsonMapper.ToJson(objList[i]);
			r = JsonUtility.FromJson<Row >(json);
			// The database form carries max_rp as a string; it is parsed here into max_rp_value,
			// and an empty or missing value gives 0.
			r.max_rp_value = string.IsNullOrEmpty (r.max_rp) ? 0 : Convert.ToInt64 (r.max_rp);
			rowList.Add(r);
		}

		isLoaded = true;
	}

	public int NumRows()
	{
		return rowList.Count;
	}

	public titleTable.Row GetAt(int i)
	{
		// Returns null past the end; a negative index is not checked and throws.
		if (rowList.Count <= i)
			return null;

		return rowList[i];
	}
		
	public titleTable.Row Find_id(int find)
	{
		return rowList.Find(x => x.id == find);
	}

	public List<titleTable.Row> FindAll_id(int find)
	{
		return rowList.FindAll(x => x.id == find);
	}

	public titleTable.Row Find_title(string find)
	{
		return rowList.Find(x => x.title == find);
	}

	public List<titleTable.Row> FindAll_title(string find)
	{
		return rowList.FindAll(x => x.title == find);
	}

	/// <summary>
	/// Despite the name, it matches the honor column.
	/// </summary>
	public titleTable.Row Find_title_eng(string find)
	{
		return rowList.Find(x => x.honor == find);
	}

	public List<titleTable.Row> FindAll_title_eng(string find)
	{
		return rowList.FindAll(x => x.honor == find);
	}

	/// <summary>
	/// Matches max_rp_value, not the honor column.
	/// </summary>
	public titleTable.Row Find_honor(long find)
	{
		return rowList.Find(x => x.max_rp_value == find);
	}

	public List<titleTable.Row> FindAll_honor(long find)
	{
		return rowList.FindAll(x => x.max_rp_value == find);
	}

	public class Row
	{
		public int id;
		public string title;
		public string honor;
		public long max_rp_value;
		public string max_rp;
	}

}
