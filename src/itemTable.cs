/*
 * Holds item records loaded from a CSV string or a list of objects, and answers lookups by column
 * with linear scans of rowList. Price arrives in two shapes: the CSV loader parses column 7
 * straight into the long pricevalue, while the JSON path receives it as the string price and
 * converts it afterwards. Either way, pricevalue is what the Find_price methods compare. isLoaded
 * turns true only after a load finishes, and each load clears rowList first.
 */
using UnityEngine;
using System.Collections.Generic;

public class itemTable :TableLoader
{
	private bool isLoaded = false;
	private List<Row> rowList = new List<Row>();
	
	public itemTable()
	{
	}
	
	public bool IsLoaded()
	{
		return isLoaded;
	}
	
	public List<Row> GetRowList()
	{
		return rowList;
	}
	
	public override void Load(string csv)
	{
		rowList.Clear();

		string[][] grid = C2TPro.CsvParser2.Parse(csv);
		for(int i = 1; i < grid.Length; ++i)
		{
			itemTable.Row row = new itemTable.Row();
			row.id = string.IsNullOrEmpty(grid[i][0]) ? 0 : System.Convert.ToInt32(grid[i][0]);
			row.name = grid[i][1];
			row.icon = grid[i][2];
			row.tier = string.IsNullOrEmpty(grid[i][3]) ? 0 : System.Convert.ToInt32(grid[i][3]);
			row.description = grid[i][4];
			// rate is an integer column here, unlike the float rate in the hero table; an empty
			// cell reads as 0.
			row.rate = string.IsNullOrEmpty(grid[i][5]) ? 0 : System.Convert.ToInt32(grid[i][5]);
			row.max_stock = string.IsNullOrEmpty(grid[i][6]) ? 0 : System.Convert.ToInt32(grid[i][6]);
			// Parsed as a 64-bit value, so prices above int.MaxValue (2147483647) still load; the
			// price string field stays null on this path.
			row.pricevalue = string.IsNullOrEmpty(grid[i][7]) ? 0 : System.Convert.ToInt64(grid[i][7]);
			row.type = grid[i][8];
			row.type_num = string.IsNullOrEmpty(grid[i][9]) ? 0 : System.Convert.ToInt32(grid[i][9]);
			row.sort_type = grid[i][10];
			row.sell = string.IsNullOrEmpty(grid[i][11]) ? 0 : System.Convert.ToInt32(grid[i][11]);
			row.effect = grid[i][12];
				
			rowList.Add(row);
		}
		
		isLoaded = true;
	}

	public override void Load_FBDB(object datas)
	{
		List<object> Datalist = (List<object>)datas;
		rowList.Clear();

		for (int i = 0; i < Datalist.Count; ++i)
		{
			itemTable.Row row = new itemTable.Row();
			string stringdata = LitJson.JsonMapper.ToJson(Datalist[i]);
			row = JsonUtility.FromJson<itemTable.Row>(stringdata);
			// JsonUtility fills price only as text, so pricevalue is derived here. For example,
			// "1500" becomes 1500, an empty or missing price becomes 0, and text such as "1,500"
			// makes Convert throw FormatException.
			row.pricevalue = string.IsNullOrEmpty(row.price) ? 0 : System.Convert.ToInt64(row.price);

			rowList.Add(row);
		}

		isLoaded = true;
	}

	public int NumRows()
	{
		return rowList.Count;
	}
	
	public Row GetAt(int i )
	{
		if( rowList.Count <= i )
		{
			return null;
		}
		
		return rowList[i];
	}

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
	
	public Row Find_icon(string find)
	{
		return rowList.Find(x => x.icon == find);
	}
	
	public List<Row> FindAll_icon(string find)
	{
		return rowList.FindAll(x => x.icon == find);
	}
	
	public Row Find_tier(int find)
	{
		return rowList.Find(x => x.tier == find);
	}
	
	public List<Row> FindAll_tier(int find)
	{
		return rowList.FindAll(x => x.tier == find);
	}
	
	public Row Find_description(string find)
	{
		return rowList.Find(x => x.description == find);
	}
	
	public List<Row> FindAll_description(string find)
	{
		return rowList.FindAll(x => x.description == find);
	}
	
	public Row Find_rate(int find)
	{
		return rowList.Find(x => x.rate == find);
	}
	
	public List<Row> FindAll_rate(int find)
	{
		return rowList.FindAll(x => x.rate == find);
	}

	/// <summary>
	/// The int argument widens to long before the comparison, so only prices within the int range
	/// can be matched here.
	/// </summary>
	public Row Find_price(int find)
	{
		return rowList.Find(x => x.pricevalue == find);
	}
	

	public List<Row> FindAll_price(int find)
	{
		return rowList.FindAll(x => x.pricevalue == find);
	}
	
	public Row Find_type(string find)
	{
		return rowList.Find(x => x.type == find);
	}
	
	public List<Row> FindAll_type(string find)
	{
		return rowList.FindAll(x => x.type == find);
	}
	
	public Row Find_type_num(int find)
	{
		return rowList.Find(x => x.type_num == find);
	}
	
	public List<Row> FindAll_type_num(int find)
	{
		return rowList.FindAll(x => x.type_num == find);
	}
	
	public Row Find_effect(string find)
	{
		return rowList.Find(x => x.effect == find);
	}
	
	public List<Row> FindAll_effect(string find)
	{
		return rowList.FindAll(x => x.effect == find);
	}

	public class Row
	{
		public int id;
		public string name;
		public string icon;
		public int tier;
		public string description;
		public int rate;
		public int max_stock;
		/// <summary>
		/// Filled by both loaders; price holds the raw text only when loading from JSON.
		/// </summary>
		public long pricevalue;
		public string price;
		public string type;
		public int type_num;
		public string sort_type;
		public int sell;
		public string effect;
	}
}
