//imagelink - imagelink

using UnityEngine;
using System.Collections.Generic;

public class imagelinkTable :TableLoader
{
	public List<Row> rowList = new List<Row>();
	
	public imagelinkTable()
	{
	}
	
	/// <summary>
	/// Skips the header row and reads four columns by position; id and notice are integers where an
	/// empty cell becomes 0, and the two url columns are stored as text.
	/// </summary>
	public override void Load(string csv)
	{
		rowList.Clear();

		string[][] grid = C2TPro.CsvParser2.Parse(csv);
		for(int i = 1; i < grid.Length; ++i)
		{
			imagelinkTable.Row row = new imagelinkTable.Row();
			row.id = string.IsNullOrEmpty(grid[i][0]) ? 0 : System.Convert.ToInt32(grid[i][0]);
			row.image_url = grid[i][1];
			row.link_url = grid[i][2];
			row.notice = string.IsNullOrEmpty(grid[i][3]) ? 0 : System.Convert.ToInt32(grid[i][3]);
				
			rowList.Add(row);
		}
	}

	public override void Load_FBDB(object datas)
	{
		List<object> Datalist = (List<object>)datas;
		rowList.Clear();

		for (int i = 0; i < Datalist.Count; ++i)
		{
			imagelinkTable.Row row = new imagelinkTable.Row();
			string stringdata = LitJson.JsonMapper.ToJson(Datalist[i]);
			row = JsonUtility.FromJson<imagelinkTable.Row>(stringdata);
			
			rowList.Add(row);
		}
	}

	public class Row
	{
		public int id;
		public string image_url;
		public string link_url;
		public int notice;
	}


	/// <summary>
	/// Backed by int with values 0 for total through 4 for aps, in declaration order, so reordering
	/// the members changes their numbers.
	/// </summary>
	public enum Flag : int
	{
		total,
		hp,
		atk,
		def,
		aps
	}

}
