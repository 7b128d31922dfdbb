/*
 * Holds package item rows loaded either from CSV text by Load or from a list of objects by
 * Load_FBDB. Both clear the previous rows, rebuild rowList and then set the loaded flag. Every
 * lookup scans that shared list in load order, so one of the two loads must run before any query
 * returns data.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Globalization;

public class packageitemTable : TableLoader
{
	/// <summary>
	/// Set only at the end of a load, so a load that throws partway leaves it unchanged while
	/// rowList already holds just the rows parsed so far.
	/// </summary>
	private bool isLoaded = false;

	public bool IsLoaded()
	{
		return isLoaded;
	}

	/// <summary>
	/// Load_FBDB fills these fields by JSON key name, so a key that is absent leaves 0 or null.
	/// </summary>
	public class Row {
		public int id;
		public string name;
		public string desc;
		public string amount;
		public int price_KRW;
		public float price_USD;
		public int price_JPY;
		public string iconname;
		public string sku;
		public int infourl;
		public string android;
		public string ios;
		public string onestore;
		public string price_type;
		public int price_dia;
		public int link_item;
	}

	List<Row> rowList = new List<Row>();

	/// <summary>
	/// Returns the live list rather than a copy, so caller edits reach every later lookup.
	/// </summary>
	public List<Row> GetRowList()
	{
		return rowList;
	}

	public override void Load(string csv)
	{
		rowList.Clear();

		string[][] grid = C2TPro.CsvParser2.Parse(csv);

		// Index 0 is the header row; each data row needs at least 16 cells or the indexing below
		// throws.
		for(int i = 1 ; i < grid.Length ; i++) {
			Row row = new Row();
			
			// An empty cell becomes 0, while text that is not an integer makes Convert.ToInt32
			// throw and stops the load.
			row.id = string.IsNullOrEmpty(grid[i][0]) ? 0 : Convert.ToInt32(grid[i][0]);
			row.name = grid[i][1];
			row.desc = grid[i][2];
			row.amount = grid[i][3];
			row.price_KRW = string.IsNullOrEmpty(grid[i][4]) ? 0 : Convert.ToInt32(grid[i][4]);
			// InvariantCulture fixes the decimal point, so "1.99" reads as 1.99 even where the
			// device locale uses a comma.
			row.price_USD = string.IsNullOrEmpty(grid[i][5]) ? 0 : Convert.ToSingle(grid[i][5], CultureInfo.InvariantCulture);
			row.price_JPY = string.IsNullOrEmpty(grid[i][6]) ? 0 : Convert.ToInt32(grid[i][6]);
			row.iconname = grid[i][7];
			row.sku = grid[i][8];
			row.infourl = string.IsNullOrEmpty(grid[i][9]) ? 0 : Convert.ToInt32(grid[i][9]);
			row.android = grid[i][10];
			row.ios = grid[i][11];
			row.onestore = grid[i][12];
			row.price_type = grid[i][13];
			row.price_dia = string.IsNullOrEmpty(grid[i][14]) ? 0 : Convert.ToInt32(grid[i][14]);
			row.link_item = string.IsNullOrEmpty(grid[i][15]) ? 0 : Convert.ToInt32(grid[i][15]);

			rowList.Add(row);
		}

		isLoaded = true;
	}

	public override void Load_FBDB(object datas)
	{
		List<object> itemList = (List<object>)datas;

		rowList.Clear();

		for (int i = 0; i < itemList.Count; ++i)
		{
			var row = new Row();

			var jsonStream = LitJson.JsonMapper.ToJson(itemList[i]);
			row = UnityEngine.JsonUtility.FromJson<Row>(jsonStream);
			
			rowList.Add(row);
		}
		isLoaded = true;
	}

	// 엑셀의 행개수만큼
	public int NumRows()
	{
		return rowList.Count;
	}
	
	// i번째 행 (i는 0부터 시작) 
	public Row GetAt(int i)
	{
		// Only an index at or past the end yields null; a negative index reaches the list indexer
		// and throws.
		if(rowList.Count <= i)
			return null;
		
		return rowList[i];
	}
						
	// 컬럼 id를 기준으로 검색
	public Row Find_id(int find)
	{
		// Returns the first matching row in load order, or null; the FindAll variants return every
		// match in a new list, empty when none match.
		return rowList.Find(x => x.id == find);
	}
	public List<Row> FindAll_id(int find)
	{
		return rowList.FindAll(x => x.id == find);
	}
	// 컬럼 name를 기준으로 검색
	public Row Find_name(string find)
	{
		return rowList.Find(x => x.name == find);
	}
	public List<Row> FindAll_name(string find)
	{
		return rowList.FindAll(x => x.name == find);
	}
	// 컬럼 desc를 기준으로 검색
	public Row Find_desc(string find)
	{
		return rowList.Find(x => x.desc == find);
	}
	public List<Row> FindAll_desc(string find)
	{
		return rowList.FindAll(x => x.desc == find);
	}
	// 컬럼 amount를 기준으로 검색
	public Row Find_amount(string find)
	{
		return rowList.Find(x => x.amount == find);
	}
	public List<Row> FindAll_amount(string find)
	{
		return rowList.FindAll(x => x.amount == find);
	}
	// 컬럼 price_KRW를 기준으로 검색
	public Row Find_price_KRW(int find)
	{
		return rowList.Find(x => x.price_KRW == find);
	}
	public List<Row> FindAll_price_KRW(int find)
	{
		return rowList.FindAll(x => x.price_KRW == find);
	}
	// 컬럼 price_USD를 기준으로 검색
	public Row Find_price_USD(float find)
	{
		return rowList.Find(x => x.price_USD == find);
	}
	public List<Row> FindAll_price_USD(float find)
	{
		return rowList.FindAll(x => x.price_USD == find);
	}
	// 컬럼 price_JPY를 기준으로 검색
	public Row Find_price_JPY(int find)
	{
		return rowList.Find(x => x.price_JPY == find);
	}
	public List<Row> FindAll_price_JPY(int find)
	{
		return rowList.FindAll(x => x.price_JPY == find);
	}
	// 컬럼 iconname를 기준으로 검색
	public Row Find_iconname(string find)
	{
		return rowList.Find(x => x.iconname == find);
	}
	public List<Row> FindAll_iconname(string find)
	{
		return rowList.FindAll(x => x.iconname == find);
	}
	// 컬럼 sku를 기준으로 검색
	public Row Find_sku(string find)
	{
		return rowList.Find(x => x.sku == find);
	}
	public List<Row> FindAll_sku(string find)
	{
		return rowList.FindAll(x => x.sku == find);
	}
}
