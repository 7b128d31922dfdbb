/*
 * Loads tutorial text rows from CSV or database objects and finds them by id, text or sub_text.
 * Each row links on by next_id, which is stored but has no lookup here. Loading clears the list
 * first and marks the table loaded only after every row converts. Lookups are linear: Find returns
 * the first match or null, and FindAll returns a new list.
 */
using System;
using System.Collections.Generic;
using LitJson;
using C2TPro;
using UnityEngine;

public class tutorial_textTable : TableLoader
{
	bool isLoaded = false;
	List<Row> rowList = new List<Row>();

	public tutorial_textTable()
	{
	}

	public bool IsLoaded()
	{
		return isLoaded;
	}

	public List<tutorial_textTable.Row> GetRowList()
	{
		return this.rowList;
	}

	public override void Load(string csv)
	{
		rowList.Clear ();

		string [][] grid = CsvParser2.Parse(csv);
		// Skips the header row; rows need four cells.
		for (int i = 1; i < grid.Length; i++) {
			var r = new Row ();
			// Empty id or next_id cells give 0; non-numeric text throws and leaves isLoaded
			// unchanged.
			r.id = string.IsNullOrEmpty (grid[i][0]) ? 0 : Convert.ToInt32 (grid[i][0]);
			r.text = grid[i][1];
			r.sub_text = grid[i][2];
			// The value is kept as read; nothing here checks that it names an existing id.
			r.next_id = string.IsNullOrEmpty (grid[i][3]) ? 0 : Convert.ToInt32 (grid[i][3]);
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
			string json = JsonMapper.ToJson(objList[i]);
			// Row field names must match the JSON keys for JsonUtility to fill them.
			r = JsonUtility.FromJson<Row >(json);
			rowList.Add(r);
		}

		isLoaded = true;
	}

	public int NumRows()
	{
		return rowList.Count;
	}

	public tutorial_textTable.Row GetAt(int i)
	{
		// Null for an index at or past Count; negative values throw.
		if (rowList.Count <= i)
			return null;

		return rowList[i];
	}
		
	public tutorial_textTable.Row Find_id(int find)
	{
		return rowList.Find(x => x.id == find);
	}

	public List<tutorial_textTable.Row> FindAll_id(int find)
	{
		return rowList.FindAll(x => x.id == find);
	}

	public tutorial_textTable.Row Find_text(string find)
	{
		return rowList.Find(x => x.text == find);
	}

	public List<tutorial_textTable.Row> FindAll_text(string find)
	{
		return rowList.FindAll(x => x.text == find);
	}

	public tutorial_textTable.Row Find_sub_text(string find)
	{
		return rowList.Find(x => x.sub_text == find);
	}

	public List<tutorial_textTable.Row> FindAll_sub_text(string find)
	{
		return rowList.FindAll(x => x.sub_text == find);
	}

	public class Row
	{
		public int id;
		public string text;
		public string sub_text;
		public int next_id;
	}

}
