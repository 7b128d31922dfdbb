/*
 * Loads trade rate rows per tier from CSV text or from database objects and answers lookups on
 * every column. Each row holds a tier, five rate values, a cost and a delay in seconds. Both
 * loaders replace the whole list, and isLoaded turns true only after the last row converts. A
 * parse error leaves isLoaded unchanged with only the rows read so far. Lookups are linear scans
 * returning the first match or null (Find) or a new list (FindAll).
 */
using System;
using System.Collections.Generic;
using LitJson;
using C2TPro;
using UnityEngine;
using System.Globalization;

public class traderatesTable : TableLoader
{
	bool isLoaded = false;
	List<Row> rowList = new List<Row>();

	public traderatesTable()
	{
	}

	public bool IsLoaded()
	{
		return isLoaded;
	}

	public List<traderatesTable.Row> GetRowList()
	{
		return this.rowList;
	}

	public override void Load(string csv)
	{
		rowList.Clear ();

		string [][] grid = CsvParser2.Parse(csv);
		// Row 0 is the header and is skipped; every data row must have eight cells or indexing
		// throws.
		for (int i = 1; i < grid.Length; i++) {
			var r = new Row ();
			r.tier = string.IsNullOrEmpty (grid[i][0]) ? 0 : Convert.ToInt32 (grid[i][0]);
			// Rates go through Convert.ToSingle with the invariant culture, so "0.5" reads the same
			// whatever the device's decimal separator.
			r.rate_tier1 = string.IsNullOrEmpty (grid[i][1]) ? 0 : Convert.ToSingle (grid[i][1], CultureInfo.InvariantCulture);
			r.rate_tier2 = string.IsNullOrEmpty (grid[i][2]) ? 0 : Convert.ToSingle (grid[i][2], CultureInfo.InvariantCulture);
			r.rate_tier3 = string.IsNullOrEmpty (grid[i][3]) ? 0 : Convert.ToSingle (grid[i][3], CultureInfo.InvariantCulture);
			r.rate_tier4 = string.IsNullOrEmpty (grid[i][4]) ? 0 : Convert.ToSingle (grid[i][4], CultureInfo.InvariantCulture);
			r.rate_tier5 = string.IsNullOrEmpty (grid[i][5]) ? 0 : Convert.ToSingle (grid[i][5], CultureInfo.InvariantCulture);
			// Integer columns parse with the current culture; an empty cell gives 0.
			r.cost = string.IsNullOrEmpty (grid[i][6]) ? 0 : Convert.ToInt32 (grid[i][6]);
			r.delaysec = string.IsNullOrEmpty (grid[i][7]) ? 0 : Convert.ToInt32 (grid[i][7]);
			rowList.Add (r);
		}

		isLoaded = true;
	}

	/// <summary>
	/// JsonUtility fills fields by matching key names, so database keys must match the Row field
	/// names; fields with no key keep their defaults.
	/// </summary>
	public override void Load_FBDB(object datas)
	{
		List<object> objList = (List<object>)datas;

		rowList.Clear();
		for (int i = 0; i < objList.Count; ++i)
		{
			var r = new Row();
			string json = JsonMapper.ToJson(objList[i]);
			// Numbers arrive as JSON values here, so the culture handling used by the CSV path
			// does not apply.
			r = JsonUtility.FromJson<Row >(json);
			rowList.Add(r);
		}

		isLoaded = true;
	}

	public int NumRows()
	{
		return rowList.Count;
	}

	public traderatesTable.Row GetAt(int i)
	{
		// Null past the end; negative indexes throw.
		if (rowList.Count <= i)
			return null;

		return rowList[i];
	}
		
	/// <summary>
	/// Tier is not required to be unique; this returns only the first row with it.
	/// </summary>
	public traderatesTable.Row Find_tier(int find)
	{
		return rowList.Find(x => x.tier == find);
	}

	public List<traderatesTable.Row> FindAll_tier(int find)
	{
		return rowList.FindAll(x => x.tier == find);
	}

	/// <summary>
	/// Compares floats exactly, so the argument must be the same float the loader produced, e.g.
	/// parsing "0.5" gives exactly 0.5f and matches 0.5f.
	/// </summary>
	public traderatesTable.Row Find_rate_tier1(float find)
	{
		return rowList.Find(x => x.rate_tier1 == find);
	}

	public List<traderatesTable.Row> FindAll_rate_tier1(float find)
	{
		return rowList.FindAll(x => x.rate_tier1 == find);
	}

	public traderatesTable.Row Find_rate_tier2(float find)
	{
		return rowList.Find(x => x.rate_tier2 == find);
	}

	public List<traderatesTable.Row> FindAll_rate_tier2(float find)
	{
		return rowList.FindAll(x => x.rate_tier2 == find);
	}

	public traderatesTable.Row Find_rate_tier3(float find)
	{
		return rowList.Find(x => x.rate_tier3 == find);
	}

	public List<traderatesTable.Row> FindAll_rate_tier3(float find)
	{
		return rowList.FindAll(x => x.rate_tier3 == find);
	}

	public traderatesTable.Row Find_rate_tier4(float find)
	{
		return rowList.Find(x => x.rate_tier4 == find);
	}

	public List<traderatesTable.Row> FindAll_rate_tier4(float find)
	{
		return rowList.FindAll(x => x.rate_tier4 == find);
	}

	public traderatesTable.Row Find_rate_tier5(float find)
	{
		return rowList.Find(x => x.rate_tier5 == find);
	}

	public List<traderatesTable.Row> FindAll_rate_tier5(float find)
	{
		return rowList.FindAll(x => x.rate_tier5 == find);
	}

	public traderatesTable.Row Find_cost(int find)
	{
		return rowList.Find(x => x.cost == find);
	}

	public List<traderatesTable.Row> FindAll_cost(int find)
	{
		return rowList.FindAll(x => x.cost == find);
	}

	/// <summary>
	/// delaysec is stored as whole seconds, so a matching value must be an integer.
	/// </summary>
	public traderatesTable.Row Find_delaysec(int find)
	{
		return rowList.Find(x => x.delaysec == find);
	}

	public List<traderatesTable.Row> FindAll_delaysec(int find)
	{
		return rowList.FindAll(x => x.delaysec == find);
	}

	/// <summary>
	/// Field names double as the JSON keys read by Load_FBDB.
	/// </summary>
	public class Row
	{
		public int tier;
		public float rate_tier1;
		public float rate_tier2;
		public float rate_tier3;
		public float rate_tier4;
		public float rate_tier5;
		public int cost;
		public int delaysec;
	}

}
