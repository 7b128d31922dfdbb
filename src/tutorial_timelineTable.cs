/*
 * Loads tutorial timeline rows from CSV or database objects. Several rows may share a step number,
 * so the only lookup returns every row for a step. Loading clears the list and sets isLoaded after
 * the last row converts.
 */
using System;
using System.Collections.Generic;
using LitJson;
using C2TPro;
using UnityEngine;

public class tutorial_timelineTable : TableLoader
{
	bool isLoaded = false;
	List<Row> rowList = new List<Row>();

	public tutorial_timelineTable()
	{
	}

	public bool IsLoaded()
	{
		return isLoaded;
	}

	public List<tutorial_timelineTable.Row> GetRowList()
	{
		return this.rowList;
	}

	public override void Load(string csv)
	{
		rowList.Clear ();

		string [][] grid = CsvParser2.Parse(csv);
		// Skips the header row; each row needs seven cells.
		for (int i = 1; i < grid.Length; i++) {
			var r = new Row ();
			// step, tier and vote become 0 when empty and throw on non-numeric text.
			r.step = string.IsNullOrEmpty (grid[i][0]) ? 0 : Convert.ToInt32 (grid[i][0]);
			r.sender = grid[i][1];
			r.img = grid[i][2];
			r.tier = string.IsNullOrEmpty (grid[i][3]) ? 0 : Convert.ToInt32 (grid[i][3]);
			r.description = grid[i][4];
			r.tag = grid[i][5];
			r.vote = string.IsNullOrEmpty (grid[i][6]) ? 0 : Convert.ToInt32 (grid[i][6]);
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
			// JSON keys must match the Row field names.
			r = JsonUtility.FromJson<Row >(json);
			rowList.Add(r);
		}

		isLoaded = true;
	}

	public int NumRows()
	{
		return rowList.Count;
	}

	public tutorial_timelineTable.Row GetAt(int i)
	{
		// Null when i is at or past Count.
		if (rowList.Count <= i)
			return null;

		return rowList[i];
	}
		
	/// <summary>
	/// Returns rows in load order; an unknown step gives an empty list.
	/// </summary>
	public List<tutorial_timelineTable.Row> FindAll_step(int find)
	{
		return rowList.FindAll(x => x.step == find);
	}

	public class Row
	{
		public int step;
		public string sender;
		public string img;
		public int tier;
		public string description;
		public string tag;
		public int vote;
	}

}
