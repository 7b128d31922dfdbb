/*
 * Keeps one table's rows in memory, filled from CSV text or from a list of database entries, and
 * answers lookups on any column. Load parses the CSV with CsvParser2, skips the first line and
 * converts each cell by its position. Load_FBDB instead maps each entry onto Row by field name
 * through JSON. Both loaders clear the list before filling it and set the loaded flag only at the
 * end, so a reload replaces the rows rather than adding to them. Each Find_ method returns the
 * first match in list order or null, and each FindAll_ method returns a new list of every match.
 */
using System;
using System.Collections.Generic;
using C2TPro;
using UnityEngine;
using LitJson;
using System.Globalization;

public class adv01_gateTable : TableLoader
{
	
	/// <summary>
	/// Becomes true once a load finishes and is never reset. A load that throws partway leaves the
	/// list cleared and partly filled, and leaves this flag as it was.
	/// </summary>
	private bool isLoaded = false;
	private List<Row> rowList = new List<Row>();
	public  bool IsLoaded(){ return isLoaded;}
	/// <summary>
	/// Returns the live list rather than a copy, so any change the caller makes also changes what
	/// the lookups see.
	/// </summary>
	public  List<Row> GetRowList(){ return rowList;}

	public override void Load(string csv) {
		rowList.Clear();
		string[][] grid = CsvParser2.Parse(csv);
		// Starts at 1, so grid[0] is treated as the header and skipped. Every later row needs at
		// least 9 cells, or the indexing below throws.
		for(int i = 1 ; i < grid.Length ; i++) {
			
			Row  row = new Row();
			// An empty cell becomes 0. For example, "" gives 0 and "12" gives 12, while a
			// non-numeric cell makes Convert throw a FormatException.
			row.gate = string.IsNullOrEmpty(grid[i][0])? 0 : Convert.ToInt32(grid[i][0]);
			row.type = string.IsNullOrEmpty(grid[i][1])? 0 : Convert.ToInt32(grid[i][1]);
			row.name =				grid[i][2]; 
			row.ratetier = string.IsNullOrEmpty(grid[i][3])? 0 : Convert.ToInt32(grid[i][3]);
			// Parsed with the invariant culture, so "0.5" stays 0.5 whatever the device's decimal
			// separator.
			row.win_threshold = string.IsNullOrEmpty(grid[i][4])? 0f : Convert.ToSingle(grid[i][4], CultureInfo.InvariantCulture);
			// Uses the same invariant-culture parse as win_threshold, with 0 for an empty cell.
			row.lose__threshold = string.IsNullOrEmpty(grid[i][5])? 0f : Convert.ToSingle(grid[i][5], CultureInfo.InvariantCulture);
			row.herotier =				grid[i][6]; 
			row.roll_pay = string.IsNullOrEmpty(grid[i][7])? 0 : Convert.ToInt32(grid[i][7]);
			row.dice = string.IsNullOrEmpty(grid[i][8])? 0 : Convert.ToInt32(grid[i][8]);
			rowList.Add(row);
		}
		isLoaded = true;
	}
	public override void Load_FBDB(object datas) {
		// Throws an InvalidCastException unless datas really is a List<object>.
		List<object> DBEntry = (List<object>) datas;
		rowList.Clear();
		for(int i = 0 ; i < DBEntry.Count ; i++) { 
			Row  row  = new Row();
			// Serializing each entry with LitJson and reading it back with JsonUtility fills the
			// Row fields whose names match the JSON keys. Fields with no matching key keep their
			// default values.
			string JsonString = JsonMapper.ToJson(DBEntry[i]);
			row = JsonUtility.FromJson<Row>(JsonString);
			rowList.Add(row);
		}
		isLoaded = true;
	}

	public int NumRows(){
		return rowList.Count;
	}

	/// <summary>
	/// For an index at or past Count the method returns null. For example, with 3 rows GetAt(3)
	/// returns null, while a negative index still throws from the list indexer.
	/// </summary>
	public Row GetAt(int i){
		if(rowList.Count <= i)
			return null;
		else
			return rowList[i];
	}

	public Row Find_gate(int find){return rowList.Find( (Row x) => {return x.gate == find;});}
	public List<Row> FindAll_gate(int find){return rowList.FindAll( (Row x) => {return x.gate == find;});}
public Row Find_type(int find){return rowList.Find( (Row x) => {return x.type == find;});}
	public List<Row> FindAll_type(int find){return rowList.FindAll( (Row x) => {return x.type == find;});}
/// <summary>
/// String matches use ==, which is exact and case-sensitive.
/// </summary>
public Row Find_name(string find){return rowList.Find( (Row x) => {return x.name == find;});}
	public List<Row> FindAll_name(string find){return rowList.FindAll( (Row x) => {return x.name == find;});}
public Row Find_ratetier(int find){return rowList.Find( (Row x) => {return x.ratetier == find;});}
	public List<Row> FindAll_ratetier(int find){return rowList.FindAll( (Row x) => {return x.ratetier == find;});}
/// <summary>
/// Compares floats for exact equality, so the value passed in must equal the parsed value bit for
/// bit.
/// </summary>
public Row Find_win_threshold(float find){return rowList.Find( (Row x) => {return x.win_threshold == find;});}
	public List<Row> FindAll_win_threshold(float find){return rowList.FindAll( (Row x) => {return x.win_threshold == find;});}
public Row Find_lose__threshold(float find){return rowList.Find( (Row x) => {return x.lose__threshold == find;});}
	public List<Row> FindAll_lose__threshold(float find){return rowList.FindAll( (Row x) => {return x.lose__threshold == find;});}
public Row Find_herotier(string find){return rowList.Find( (Row x) => {return x.herotier == find;});}
	public List<Row> FindAll_herotier(string find){return rowList.FindAll( (Row x) => {return x.herotier == find;});}
public Row Find_roll_pay(int find){return rowList.Find( (Row x) => {return x.roll_pay == find;});}
	public List<Row> FindAll_roll_pay(int find){return rowList.FindAll( (Row x) => {return x.roll_pay == find;});}
public Row Find_dice(int find){return rowList.Find( (Row x) => {return x.dice == find;});}
	public List<Row> FindAll_dice(int find){return rowList.FindAll( (Row x) => {return x.dice == find;});}
	


	// ROW 
	public class Row {
		/// <summary>
		/// The fields follow the CSV column order in Load, from gate in column 0 to dice in column
		/// 8, and for Load_FBDB the JSON keys must match these names.
		/// </summary>
		public int gate;
		public int type;
		public string name;
		public int ratetier;
		public float win_threshold;
		public float lose__threshold;
		public string herotier;
		public int roll_pay;
		public int dice;
	}


}
