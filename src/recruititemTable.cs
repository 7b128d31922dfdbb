/*
 * Holds recruit item rows with sixteen columns, filled from CSV text by Load or from a list of
 * objects by Load_FBDB. Each load clears rowList before refilling it and marks the table loaded
 * once it finishes. All values except the five text columns are parsed as integers. Queries are
 * linear scans of rowList through List.Find and List.FindAll, returning the first match or every
 * match in load order.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

public class recruititemTable : TableLoader
{
	/// <summary>
	/// Stays false until a load completes; a load that throws keeps the old value even though
	/// rowList was already cleared and partly refilled.
	/// </summary>
	private bool isLoaded = false;

	public bool IsLoaded()
	{
		return isLoaded;
	}

	/// <summary>
	/// Load reads the columns positionally in this field order, while Load_FBDB matches JSON keys
	/// to field names, leaving 0 or null for missing keys.
	/// </summary>
	public class Row {
		public int id;
		public int count;
		public int tier;
		public int price;
		public int delaysec;
		public string iconname;
		public string name;
		public string desc;
		public int ticketid;
		public int rate_tier_1;
		public int rate_tier_2;
		public int rate_tier_3;
		public int rate_tier_4;
		public int rate_tier_5;
		public string grade;
		public string gradecolor;
	}

	List<Row> rowList = new List<Row>();

	/// <summary>
	/// Exposes the list itself, so adding or removing rows here changes what NumRows, GetAt and
	/// every Find method see.
	/// </summary>
	public List<Row> GetRowList()
	{
		return rowList;
	}

	public override void Load(string csv)
	{
		rowList.Clear();

		string[][] grid = C2TPro.CsvParser2.Parse(csv);

		// Row 0 is the header; each data row needs at least 16 cells, or the indexing below
		// throws.
		for(int i = 1 ; i < grid.Length ; i++) {
			Row row = new Row();
			
			// Every integer column maps an empty cell to 0 and throws on text Convert.ToInt32
			// cannot parse, such as "1.5", which stops the load with the rows so far kept.
			row.id = string.IsNullOrEmpty(grid[i][0]) ? 0 : Convert.ToInt32(grid[i][0]);
			row.count = string.IsNullOrEmpty(grid[i][1]) ? 0 : Convert.ToInt32(grid[i][1]);
			row.tier = string.IsNullOrEmpty(grid[i][2]) ? 0 : Convert.ToInt32(grid[i][2]);
			row.price = string.IsNullOrEmpty(grid[i][3]) ? 0 : Convert.ToInt32(grid[i][3]);
			row.delaysec = string.IsNullOrEmpty(grid[i][4]) ? 0 : Convert.ToInt32(grid[i][4]);
			row.iconname = grid[i][5];
			row.name = grid[i][6];
			row.desc = grid[i][7];
			row.ticketid = string.IsNullOrEmpty(grid[i][8]) ? 0 : Convert.ToInt32(grid[i][8]);
			row.rate_tier_1 = string.IsNullOrEmpty(grid[i][9]) ? 0 : Convert.ToInt32(grid[i][9]);
			row.rate_tier_2 = string.IsNullOrEmpty(grid[i][10]) ? 0 : Convert.ToInt32(grid[i][10]);
			row.rate_tier_3 = string.IsNullOrEmpty(grid[i][11]) ? 0 : Convert.ToInt32(grid[i][11]);
			row.rate_tier_4 = string.IsNullOrEmpty(grid[i][12]) ? 0 : Convert.ToInt32(grid[i][12]);
			row.rate_tier_5 = string.IsNullOrEmpty(grid[i][13]) ? 0 : Convert.ToInt32(grid[i][13]);
			row.grade = grid[i][14];
			row.gradecolor = grid[i][15];

			rowList.Add(row);
		}

		isLoaded = true;
	}

	public override void Load_FBDB(object datas)
	{
		// The argument must be a List<object>; any other type makes this cast throw before rowList
		// is cleared.
		List<object> itemList = (List<object>)datas;

		rowList.Clear();

		for (int i = 0; i < itemList.Count; ++i)
		{
			var row = new Row();

			// Each element is serialized to JSON with LitJson and read back with JsonUtility, so
			// its keys must match the Row field names.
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
		// Returns null only for indices at or beyond the count; a negative index reaches the list
		// indexer and throws.
		if(rowList.Count <= i)
			return null;
		
		return rowList[i];
	}
						
	// 컬럼 id를 기준으로 검색
	public Row Find_id(int find)
	{
		// First row in load order with this id, or null when none has it.
		return rowList.Find(x => x.id == find);
	}
	public List<Row> FindAll_id(int find)
	{
		return rowList.FindAll(x => x.id == find);
	}
	// 컬럼 count를 기준으로 검색
	public Row Find_count(int find)
	{
		return rowList.Find(x => x.count == find);
	}
	public List<Row> FindAll_count(int find)
	{
		return rowList.FindAll(x => x.count == find);
	}
	// 컬럼 tier를 기준으로 검색
	public Row Find_tier(int find)
	{
		return rowList.Find(x => x.tier == find);
	}
	/// <summary>
	/// Returns a new list, so for rows with tiers 1, 3 and 3, FindAll_tier(3) gives the two tier-3
	/// rows in load order and FindAll_tier(2) gives an empty list.
	/// </summary>
	public List<Row> FindAll_tier(int find)
	{
		return rowList.FindAll(x => x.tier == find);
	}
	// 컬럼 price를 기준으로 검색
	public Row Find_price(int find)
	{
		return rowList.Find(x => x.price == find);
	}
	public List<Row> FindAll_price(int find)
	{
		return rowList.FindAll(x => x.price == find);
	}
	// 컬럼 delaysec를 기준으로 검색
	public Row Find_delaysec(int find)
	{
		return rowList.Find(x => x.delaysec == find);
	}
	public List<Row> FindAll_delaysec(int find)
	{
		return rowList.FindAll(x => x.delaysec == find);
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
	// 컬럼 name를 기준으로 검색
	public Row Find_name(string find)
	{
		// String matches use ordinal, case-sensitive equality, and a null argument matches rows
		// whose name is null.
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
	// 컬럼 ticketid를 기준으로 검색
	public Row Find_ticketid(int find)
	{
		return rowList.Find(x => x.ticketid == find);
	}
	public List<Row> FindAll_ticketid(int find)
	{
		return rowList.FindAll(x => x.ticketid == find);
	}
	// 컬럼 rate_tier_1를 기준으로 검색
	public Row Find_rate_tier_1(int find)
	{
		return rowList.Find(x => x.rate_tier_1 == find);
	}
	public List<Row> FindAll_rate_tier_1(int find)
	{
		return rowList.FindAll(x => x.rate_tier_1 == find);
	}
	// 컬럼 rate_tier_2를 기준으로 검색
	public Row Find_rate_tier_2(int find)
	{
		return rowList.Find(x => x.rate_tier_2 == find);
	}
	public List<Row> FindAll_rate_tier_2(int find)
	{
		return rowList.FindAll(x => x.rate_tier_2 == find);
	}
	// 컬럼 rate_tier_3를 기준으로 검색
	public Row Find_rate_tier_3(int find)
	{
		return rowList.Find(x => x.rate_tier_3 == find);
	}
	public List<Row> FindAll_rate_tier_3(int find)
	{
		return rowList.FindAll(x => x.rate_tier_3 == find);
	}
	// 컬럼 rate_tier_4를 기준으로 검색
	public Row Find_rate_tier_4(int find)
	{
		return rowList.Find(x => x.rate_tier_4 == find);
	}
	public List<Row> FindAll_rate_tier_4(int find)
	{
		return rowList.FindAll(x => x.rate_tier_4 == find);
	}
	// 컬럼 rate_tier_5를 기준으로 검색
	public Row Find_rate_tier_5(int find)
	{
		return rowList.Find(x => x.rate_tier_5 == find);
	}
	public List<Row> FindAll_rate_tier_5(int find)
	{
		return rowList.FindAll(x => x.rate_tier_5 == find);
	}
	// 컬럼 grade를 기준으로 검색
	public Row Find_grade(string find)
	{
		return rowList.Find(x => x.grade == find);
	}
	public List<Row> FindAll_grade(string find)
	{
		return rowList.FindAll(x => x.grade == find);
	}
	// 컬럼 gradecolor를 기준으로 검색
	public Row Find_gradecolor(string find)
	{
		return rowList.Find(x => x.gradecolor == find);
	}
	public List<Row> FindAll_gradecolor(string find)
	{
		return rowList.FindAll(x => x.gradecolor == find);
	}
}
