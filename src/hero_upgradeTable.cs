/*
 * Maps each grade to a resurrect_price, filled from a CSV string or from a list of objects through
 * JSON, with each load replacing rowList in full. Rows stay in source order, and nothing here
 * sorts or indexes them by grade.
 */
using UnityEngine;
using System.Collections.Generic;

public class hero_upgradeTable :TableLoader
{
	public List<Row> rowList = new List<Row>();
	
	public hero_upgradeTable()
	{
	}
	
	public override void Load(string csv)
	{
		rowList.Clear();

		string[][] grid = C2TPro.CsvParser2.Parse(csv);
		for(int i = 1; i < grid.Length; ++i)
		{
			hero_upgradeTable.Row row = new hero_upgradeTable.Row();
			// Both columns are integers; an empty cell reads as 0.
			row.grade = string.IsNullOrEmpty(grid[i][0]) ? 0 : System.Convert.ToInt32(grid[i][0]);
			row.resurrect_price = string.IsNullOrEmpty(grid[i][1]) ? 0 : System.Convert.ToInt32(grid[i][1]);
				
			rowList.Add(row);
		}
	}

	public override void Load_FBDB(object datas)
	{
		List<object> Datalist = (List<object>)datas;
		rowList.Clear();

		for (int i = 0; i < Datalist.Count; ++i)
		{
			hero_upgradeTable.Row row = new hero_upgradeTable.Row();
			string stringdata = LitJson.JsonMapper.ToJson(Datalist[i]);
			row = JsonUtility.FromJson<hero_upgradeTable.Row>(stringdata);
			
			rowList.Add(row);
		}
	}

	public class Row
	{
		public int grade;
		public int resurrect_price;
	}
}
