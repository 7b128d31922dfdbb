/*
 * Keeps an in-memory list of sixteen-field rows that Load fills from CSV text or Load_FBDB fills
 * from a list of objects. Each load replaces any earlier contents. Both loaders clear the list
 * first and set the loaded flag only after every row is added, so readers can check IsLoaded
 * before using GetAt or the lookups. The lookups scan the list in order. Find returns the first
 * match or null, and FindAll returns a new list that is empty when nothing matches.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml.Serialization;
using C2TPro;
using UnityEngine;

public class startpackageitemTable : TableLoader
{
	/// <summary>
	/// Stays false until a load runs to the end. If parsing throws partway, the flag keeps its old
	/// value while the list holds the rows added so far.
	/// </summary>
	private bool isLoaded;

	private List<Row>	rowList		= new  List<Row>();
	
	public startpackageitemTable()
	{
	}

	public bool IsLoaded()
	{
		return isLoaded;
	}

	/// <summary>
	/// Returns the live list, not a copy, so a caller that adds or removes rows changes what GetAt
	/// and the lookups see.
	/// </summary>
	public List<Row> GetRowList()
	{
		return rowList;
	}	

	public override void Load(string csv)
	{
		rowList.Clear();
		
		string[][] grid = CsvParser2.Parse(csv);
		// Starting at 1 skips the grid's first line, so the CSV must begin with a header row. Each
		// later line must have at least sixteen cells, or the indexing below throws.
		for(int y = 1; y < grid.Length; ++y) 
		{
			Row row 	= new Row();
			
 			// Empty cells become 0. Other text goes through Convert.ToInt32, which throws on
 			// non-numeric or out-of-range values, so "12" gives 12 and "abc" aborts the load.
 			row.id = string.IsNullOrEmpty(grid[y][0]) ? default(int) : Convert.ToInt32( grid[y][0] );
 			row.name = grid[y][1];
 			row.desc = grid[y][2];
 			row.amount = grid[y][3];
 			row.price_KRW = string.IsNullOrEmpty(grid[y][4]) ? default(int) : Convert.ToInt32( grid[y][4] );
 			// Convert.ToSingle uses the invariant culture, so "0.99" parses the same on every
 			// device, whatever its decimal separator.
 			row.price_USD = string.IsNullOrEmpty(grid[y][5]) ? default(Single) : Convert.ToSingle( grid[y][5], CultureInfo.InvariantCulture );
 			row.price_JPY = string.IsNullOrEmpty(grid[y][6]) ? default(int) : Convert.ToInt32( grid[y][6] );
 			row.iconname = grid[y][7];
 			row.sku = grid[y][8];
 			row.infourl = grid[y][9];
 			row.android = grid[y][10];
 			row.ios = grid[y][11];
 			row.onestore = grid[y][12];
 			row.price_type = grid[y][13];
 			row.price_dia = string.IsNullOrEmpty(grid[y][14]) ? default(int) : Convert.ToInt32( grid[y][14] );
 			row.link_item = string.IsNullOrEmpty(grid[y][15]) ? default(int) : Convert.ToInt32( grid[y][15] );
			
			rowList.Add(row);
		}
		
		isLoaded = true;
	}

	public override void Load_FBDB(object datas)
	{
		// The cast throws unless datas is a List<object>. Each element is written out as JSON by
		// LitJson and read back by JsonUtility, which matches keys to Row's public field names and
		// leaves fields with no key at their defaults.
		List<object> listDatas = (List<object>)datas;
		rowList.Clear();

		for(int y = 0; y < listDatas.Count; ++y) 
		{
			Row row = new Row();
			string strdata = LitJson.JsonMapper.ToJson(listDatas[y]);
			row = JsonUtility.FromJson<Row>(strdata);
			rowList.Add(row);
		}

		isLoaded = true;
	}

	public int NumRows()
	{
		return rowList.Count;
	}

	/// <summary>
	/// An index at or past the end yields null instead of throwing.
	/// </summary>
	public Row GetAt(int i)
	{
		if (rowList.Count <= i)
			return null;
		return rowList[i];
	}

	public Row Find_id(int find)
	{
		return rowList.Find( x => x.id == find );
	}

	public List<Row> FindAll_id(int find)
	{
		return rowList.FindAll( x => x.id == find );
	}

	public Row Find_name(string find)
	{
		return rowList.Find( x => x.name == find );
	}

	public List<Row> FindAll_name(string find)
	{
		return rowList.FindAll( x => x.name == find );
	}

	public Row Find_desc(string find)
	{
		return rowList.Find( x => x.desc == find );
	}

	public List<Row> FindAll_desc(string find)
	{
		return rowList.FindAll( x => x.desc == find );
	}

	public Row Find_amount(string find)
	{
		return rowList.Find( x => x.amount == find );
	}

	public List<Row> FindAll_amount(string find)
	{
		return rowList.FindAll( x => x.amount == find );
	}

	public Row Find_price_KRW(int find)
	{
		return rowList.Find( x => x.price_KRW == find );
	}

	public List<Row> FindAll_price_KRW(int find)
	{
		return rowList.FindAll( x => x.price_KRW == find );
	}

	/// <summary>
	/// Compares floats exactly, so the argument must equal the stored parsed value. For example,
	/// 0.99f finds a row whose cell read "0.99".
	/// </summary>
	public Row Find_price_USD(float find)
	{
		return rowList.Find( x => x.price_USD == find );
	}

	public List<Row> FindAll_price_USD(float find)
	{
		return rowList.FindAll( x => x.price_USD == find );
	}

	public Row Find_price_JPY(int find)
	{
		return rowList.Find( x => x.price_JPY == find );
	}

	public List<Row> FindAll_price_JPY(int find)
	{
		return rowList.FindAll( x => x.price_JPY == find );
	}

	public Row Find_iconname(string find)
	{
		return rowList.Find( x => x.iconname == find );
	}

	public List<Row> FindAll_iconname(string find)
	{
		return rowList.FindAll( x => x.iconname == find );
	}

	public Row Find_sku(string find)
	{
		return rowList.Find( x => x.sku == find );
	}

	public List<Row> FindAll_sku(string find)
	{
		return rowList.FindAll( x => x.sku == find );
	}

	public class Row
	{
		public int id;
		public string name;
		public string desc;
		public string amount;
		public int price_KRW;
		public float price_USD;
		public int price_JPY;
		public string iconname;
		public string sku;
		public string infourl;
		public string android;
		public string ios;
		public string onestore;
		public string price_type;
		public int price_dia;
		public int link_item;
	}
}
