//hero_named - hero_named

using UnityEngine;
using System.Collections.Generic;

public class hero_namedTable :TableLoader
{
	/// <summary>
	/// Set true only once Load or Load_FBDB runs to its end. A load that throws partway leaves this
	/// flag as it was, while rowList may already hold part of the new rows.
	/// </summary>
	private bool isLoaded = false;
	/// <summary>
	/// One Row per data record, in source order. Every lookup below scans this list linearly, so
	/// the first match in source order wins.
	/// </summary>
	private List<Row> rowList = new List<Row>();
	
	public hero_namedTable()
	{
	}
	
	public bool IsLoaded()
	{
		return isLoaded;
	}
	
	/// <summary>
	/// Returns the live list itself, not a copy. Callers that add or remove entries change what
	/// every Find method sees, and a later load clears the same list in place.
	/// </summary>
	public List<Row> GetRowList()
	{
		return rowList;
	}
	
	/// <summary>
	/// Row 0 of the parsed grid is the header and is skipped, so a CSV with only a header yields an
	/// empty table that still counts as loaded. Columns are read by position, 0 through 18, so
	/// reordering the sheet's columns silently shifts every field, and a row with fewer than 19
	/// cells throws IndexOutOfRangeException.
	/// </summary>
	public override void Load(string csv)
	{
		rowList.Clear();

		string[][] grid = C2TPro.CsvParser2.Parse(csv);
		for(int i = 1; i < grid.Length; ++i)
		{
			hero_namedTable.Row row = new hero_namedTable.Row();
			// An empty numeric cell becomes 0; any other non-integer text, such as "12a", makes
			// Convert throw FormatException and stops the load.
			row.id = string.IsNullOrEmpty(grid[i][0]) ? 0 : System.Convert.ToInt32(grid[i][0]);
			// Text cells are copied as-is, with no trimming or conversion.
			row.name = grid[i][1];
			row.title = grid[i][2];
			row.img = grid[i][3];
			row.description = grid[i][4];
			row.skill = string.IsNullOrEmpty(grid[i][5]) ? 0 : System.Convert.ToInt32(grid[i][5]);
			row.attribute = grid[i][6];
			// Convert.ToSingle uses the invariant culture, so the sheet must use a period as the
			// decimal separator.
			row.rate = string.IsNullOrEmpty(grid[i][7]) ? 0 : System.Convert.ToSingle(grid[i][7], System.Globalization.CultureInfo.InvariantCulture);
			row.tier = string.IsNullOrEmpty(grid[i][8]) ? 0 : System.Convert.ToInt32(grid[i][8]);
			row.exp_type = grid[i][9];
			row.max_lv = string.IsNullOrEmpty(grid[i][10]) ? 0 : System.Convert.ToInt32(grid[i][10]);
			row.str_base = string.IsNullOrEmpty(grid[i][11]) ? 0 : System.Convert.ToInt32(grid[i][11]);
			row.int_base = string.IsNullOrEmpty(grid[i][12]) ? 0 : System.Convert.ToInt32(grid[i][12]);
			row.luck_base = string.IsNullOrEmpty(grid[i][13]) ? 0 : System.Convert.ToInt32(grid[i][13]);
			row.str_add = string.IsNullOrEmpty(grid[i][14]) ? 0 : System.Convert.ToInt32(grid[i][14]);
			row.int_add = string.IsNullOrEmpty(grid[i][15]) ? 0 : System.Convert.ToInt32(grid[i][15]);
			row.luck_add = string.IsNullOrEmpty(grid[i][16]) ? 0 : System.Convert.ToInt32(grid[i][16]);
			row.overall = string.IsNullOrEmpty(grid[i][17]) ? 0 : System.Convert.ToInt32(grid[i][17]);
			row.character = string.IsNullOrEmpty(grid[i][18]) ? 0 : System.Convert.ToInt32(grid[i][18]);
				
			rowList.Add(row);
		}
		
		isLoaded = true;
	}

	/// <summary>
	/// Each element of the incoming list is serialized to JSON with LitJson and read back with
	/// Unity's JsonUtility, which fills Row fields by matching key names. Keys that match no field
	/// are ignored, and absent fields keep their defaults (0 or null). A datas value that is not a
	/// List&lt;object&gt; throws InvalidCastException.
	/// </summary>
	public override void Load_FBDB(object datas)
	{
		List<object> Datalist = (List<object>)datas;
		rowList.Clear();

		for (int i = 0; i < Datalist.Count; ++i)
		{
			hero_namedTable.Row row = new hero_namedTable.Row();
			string stringdata = LitJson.JsonMapper.ToJson(Datalist[i]);
			row = JsonUtility.FromJson<hero_namedTable.Row>(stringdata);
			
			rowList.Add(row);
		}

		isLoaded = true;
	}

	public int NumRows()
	{
		return rowList.Count;
	}
	
	/// <summary>
	/// An index at or past the end returns null instead of throwing; a negative index still reaches
	/// rowList[i] and throws ArgumentOutOfRangeException.
	/// </summary>
	public Row GetAt(int i )
	{
		if( rowList.Count <= i )
		{
			return null;
		}
		
		return rowList[i];
	}

	/// <summary>
	/// Find returns the first row whose field equals the argument, or null when none does. FindAll
	/// returns a new list, which is empty when nothing matches. Every pair below follows this
	/// pattern for its own column.
	/// </summary>
	public Row Find_id(int find)
	{
		return rowList.Find(x => x.id == find);
	}
	
	public List<Row> FindAll_id(int find)
	{
		return rowList.FindAll(x => x.id == find);
	}
	
	public Row Find_name(string find)
	{
		return rowList.Find(x => x.name == find);
	}
	
	public List<Row> FindAll_name(string find)
	{
		return rowList.FindAll(x => x.name == find);
	}
	
	public Row Find_title(string find)
	{
		return rowList.Find(x => x.title == find);
	}
	
	public List<Row> FindAll_title(string find)
	{
		return rowList.FindAll(x => x.title == find);
	}
	
	public Row Find_img(string find)
	{
		return rowList.Find(x => x.img == find);
	}
	
	public List<Row> FindAll_img(string find)
	{
		return rowList.FindAll(x => x.img == find);
	}
	
	public Row Find_description(string find)
	{
		return rowList.Find(x => x.description == find);
	}
	
	public List<Row> FindAll_description(string find)
	{
		return rowList.FindAll(x => x.description == find);
	}
	
	public Row Find_skill(int find)
	{
		return rowList.Find(x => x.skill == find);
	}
	
	public List<Row> FindAll_skill(int find)
	{
		return rowList.FindAll(x => x.skill == find);
	}
	
	public Row Find_attribute(string find)
	{
		return rowList.Find(x => x.attribute == find);
	}
	
	public List<Row> FindAll_attribute(string find)
	{
		return rowList.FindAll(x => x.attribute == find);
	}
	
	/// <summary>
	/// The comparison is exact float equality, so a value produced by arithmetic can differ from
	/// the parsed value in its last bit and find nothing.
	/// </summary>
	public Row Find_rate(float find)
	{
		return rowList.Find(x => x.rate == find);
	}
	
	public List<Row> FindAll_rate(float find)
	{
		return rowList.FindAll(x => x.rate == find);
	}
	
	public Row Find_tier(int find)
	{
		return rowList.Find(x => x.tier == find);
	}
	
	public List<Row> FindAll_tier(int find)
	{
		return rowList.FindAll(x => x.tier == find);
	}
	
	public Row Find_exp_type(string find)
	{
		return rowList.Find(x => x.exp_type == find);
	}
	
	public List<Row> FindAll_exp_type(string find)
	{
		return rowList.FindAll(x => x.exp_type == find);
	}
	
	public Row Find_max_lv(int find)
	{
		return rowList.Find(x => x.max_lv == find);
	}
	
	public List<Row> FindAll_max_lv(int find)
	{
		return rowList.FindAll(x => x.max_lv == find);
	}
	
	public Row Find_str_base(int find)
	{
		return rowList.Find(x => x.str_base == find);
	}
	
	public List<Row> FindAll_str_base(int find)
	{
		return rowList.FindAll(x => x.str_base == find);
	}
	
	public Row Find_int_base(int find)
	{
		return rowList.Find(x => x.int_base == find);
	}
	
	public List<Row> FindAll_int_base(int find)
	{
		return rowList.FindAll(x => x.int_base == find);
	}
	
	public Row Find_luck_base(int find)
	{
		return rowList.Find(x => x.luck_base == find);
	}
	
	public List<Row> FindAll_luck_base(int find)
	{
		return rowList.FindAll(x => x.luck_base == find);
	}
	
	public Row Find_str_add(int find)
	{
		return rowList.Find(x => x.str_add == find);
	}
	
	public List<Row> FindAll_str_add(int find)
	{
		return rowList.FindAll(x => x.str_add == find);
	}
	
	public Row Find_int_add(int find)
	{
		return rowList.Find(x => x.int_add == find);
	}
	
	public List<Row> FindAll_int_add(int find)
	{
		return rowList.FindAll(x => x.int_add == find);
	}
	
	public Row Find_luck_add(int find)
	{
		return rowList.Find(x => x.luck_add == find);
	}
	
	public List<Row> FindAll_luck_add(int find)
	{
		return rowList.FindAll(x => x.luck_add == find);
	}
	
	public Row Find_overall(int find)
	{
		return rowList.Find(x => x.overall == find);
	}
	
	public List<Row> FindAll_overall(int find)
	{
		return rowList.FindAll(x => x.overall == find);
	}

	/// <summary>
	/// One Row mirrors one record. Field names must match the JSON keys for Load_FBDB, while Load
	/// fills them by column position instead.
	/// </summary>
	public class Row
	{
		public int id;
		public string name;
		public string title;
		public string img;
		public string description;
		public int skill;
		public string attribute;
		public float rate;
		public int tier;
		public string exp_type;
		public int max_lv;
		public int str_base;
		public int int_base;
		public int luck_base;
		public int str_add;
		public int int_add;
		public int luck_add;
		public int overall;
		public int character;
	}
}
