/*
 * Holds before/after word pairs loaded from CSV or database objects in a public list.
 */
using System.Collections.Generic;
using LitJson;
using C2TPro;
using UnityEngine;

public class word_filteringTable : TableLoader
{
	public List<Row> rowList = new List<Row>();

	public word_filteringTable()
	{
	}

	public override void Load(string csv)
	{
		rowList.Clear ();

		string [][] grid = CsvParser2.Parse(csv);
		// Starts at 0, so the first CSV row is taken as a pair too; each row needs two cells.
		for (int i = 0; i < grid.Length; i++) {
			var r = new Row ();
			r.before = grid[i][0];
			r.after = grid[i][1];
			rowList.Add (r);
		}
	}

	public override void Load_FBDB(object datas)
	{
		List<object> objList = (List<object>)datas;

		rowList.Clear();
		for (int i = 0; i < objList.Count; ++i)
		{
			var r = new Row();
			string json = JsonMapper.ToJson(objList[i]);
			// Keys must be named before and after.
			r = JsonUtility.FromJson<Row>(json);
			rowList.Add(r);
		}
	}

	public class Row
	{
		public string before;
		public string after;
	}
}
