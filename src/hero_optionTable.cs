/*
 * Holds option records, each an id with name, desc, min_max and img text, loaded either from a CSV
 * string or from a list of objects passed through JSON. Both loaders clear rowList first, so each
 * call replaces the previous contents rather than appending to them.
 */
using UnityEngine;
using System.Collections.Generic;

public class hero_optionTable :TableLoader
{
	public List<Row> rowList = new List<Row>();
	
	public hero_optionTable()
	{
	}
	
	public override void Load(string csv)
	{
		rowList.Clear();

		string[][] grid = C2TPro.CsvParser2.Parse(csv);
		for(int i = 1; i < grid.Length; ++i)
		{
			hero_optionTable.Row row = new hero_optionTable.Row();
			row.id = string.IsNullOrEmpty(grid[i][0]) ? 0 : System.Convert.ToInt32(grid[i][0]);
			row.name = grid[i][1];
			row.desc = grid[i][2];
			// min_max is kept as raw text; nothing here splits or parses it.
			row.min_max = grid[i][3];
			row.img = grid[i][4];
				
			rowList.Add(row);
		}
	}

	public override void Load_FBDB(object datas)
	{
		List<object> Datalist = (List<object>)datas;
		rowList.Clear();

		for (int i = 0; i < Datalist.Count; ++i)
		{
			hero_optionTable.Row row = new hero_optionTable.Row();
			string stringdata = LitJson.JsonMapper.ToJson(Datalist[i]);
			row = JsonUtility.FromJson<hero_optionTable.Row>(stringdata);
			
			rowList.Add(row);
		}
	}

	public class Row
	{
		public int id;
		public string name;
		public string desc;
		public string min_max;
		public string img;
	}
}
