/*
 * Loads tier rows, each a level, name and icon, from CSV or from a list of objects into the public
 * rowList, clearing it first each time.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;

public class arena_tierinfoTable : TableLoader
{
	public class Row
	{
		public int level;
		public string name;
		public string icon;
	}
	
	public List<Row> rowList = new List<Row> ();	
	
	public override void Load(string csv)
	{
		rowList.Clear ();

		string[][] grid = C2TPro.CsvParser2.Parse(csv);
		for (int i = 1; i < grid.Length; i++)
		{
			Row row = new Row ();

			// Cell 0 is the level, or 0 when empty; the loop skips the header row at index 0.
			row.level = string.IsNullOrEmpty (grid [i] [0]) ? 0 : System.Convert.ToInt32 (grid [i] [0]);
			row.name = grid [i] [1];
			row.icon = grid [i] [2];

			rowList.Add (row);
		}
	}
	
	public override void Load_FBDB(object datas)
	{
		List<object> list = (List<object>)datas;

		rowList.Clear ();
		
		for (int i=0; i < list.Count; ++i)
		{
			Row newRow = new Row();
			
			string convertedJsonText = LitJson.JsonMapper.ToJson(list[i]);
			newRow = JsonUtility.FromJson<Row> (convertedJsonText);
			
			rowList.Add (newRow);
		}
	}
}
