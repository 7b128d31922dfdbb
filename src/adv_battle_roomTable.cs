/*
 * Keeps the rows of a battle-room table, loaded from CSV or from database entries, with a lookup
 * on each column. Load skips the first CSV line and converts each row's ten cells by position.
 * Only id and boss are converted to integers and jackpot to a float; the other cells stay as raw
 * strings. Load_FBDB maps each entry onto Row by field name through LitJson and JsonUtility. Both
 * loaders clear the list before filling it and set the loaded flag at the end.
 */
using System;
using System.Collections.Generic;
using C2TPro;
using UnityEngine;
using LitJson;
using System.Globalization;

public class adv_battle_roomTable : TableLoader
{
	
	private bool isLoaded = false;
	private List<Row> rowList = new List<Row>();
	public  bool IsLoaded(){ return isLoaded;}
	public  List<Row> GetRowList(){ return rowList;}

	public override void Load(string csv) {
		rowList.Clear();
		string[][] grid = CsvParser2.Parse(csv);
		// Each row after the header needs at least 10 cells, or the indexing below throws.
		for(int i = 1 ; i < grid.Length ; i++) {
			
			Row  row = new Row();
			// An empty cell becomes 0, while a non-numeric cell throws a FormatException.
			row.id = string.IsNullOrEmpty(grid[i][0])? 0 : Convert.ToInt32(grid[i][0]);
			row.name =				grid[i][1]; 
			row.summary =				grid[i][2]; 
			// spawn, boundary, result, result_boundary and jackpot_boundary are kept as unparsed
			// strings, and any structure inside them is left for callers to read.
			row.spawn =				grid[i][3]; 
			row.boundary =				grid[i][4]; 
			// An empty boss cell becomes 0, just like id.
			row.boss = string.IsNullOrEmpty(grid[i][5])? 0 : Convert.ToInt32(grid[i][5]);
			row.result =				grid[i][6]; 
			row.result_boundary =				grid[i][7]; 
			// Read with the invariant culture, so "1.5" stays 1.5 whatever the device's decimal
			// separator.
			row.jackpot = string.IsNullOrEmpty(grid[i][8])? 0f : Convert.ToSingle(grid[i][8], CultureInfo.InvariantCulture);
			row.jackpot_boundary =				grid[i][9]; 
			rowList.Add(row);
		}
		isLoaded = true;
	}
	public override void Load_FBDB(object datas) {
		// Throws an InvalidCastException if datas is not a List<object>.
		List<object> DBEntry = (List<object>) datas;
		rowList.Clear();
		for(int i = 0 ; i < DBEntry.Count ; i++) { 
			Row  row  = new Row();
			string JsonString = JsonMapper.ToJson(DBEntry[i]);
			// Row fields whose names match no JSON key keep their defaults, such as 0 for the
			// numbers and null for the strings.
			row = JsonUtility.FromJson<Row>(JsonString);
			rowList.Add(row);
		}
		isLoaded = true;
	}

	public int NumRows(){
		return rowList.Count;
	}

	public Row GetAt(int i){
		// Returns null for an index at or past Count; a negative index throws.
		if(rowList.Count <= i)
			return null;
		else
			return rowList[i];
	}

	public Row Find_id(int find){return rowList.Find( (Row x) => {return x.id == find;});}
	public List<Row> FindAll_id(int find){return rowList.FindAll( (Row x) => {return x.id == find;});}
public Row Find_name(string find){return rowList.Find( (Row x) => {return x.name == find;});}
	public List<Row> FindAll_name(string find){return rowList.FindAll( (Row x) => {return x.name == find;});}
public Row Find_summary(string find){return rowList.Find( (Row x) => {return x.summary == find;});}
	public List<Row> FindAll_summary(string find){return rowList.FindAll( (Row x) => {return x.summary == find;});}
public Row Find_spawn(string find){return rowList.Find( (Row x) => {return x.spawn == find;});}
	public List<Row> FindAll_spawn(string find){return rowList.FindAll( (Row x) => {return x.spawn == find;});}
public Row Find_boundary(string find){return rowList.Find( (Row x) => {return x.boundary == find;});}
	public List<Row> FindAll_boundary(string find){return rowList.FindAll( (Row x) => {return x.boundary == find;});}
public Row Find_boss(int find){return rowList.Find( (Row x) => {return x.boss == find;});}
	public List<Row> FindAll_boss(int find){return rowList.FindAll( (Row x) => {return x.boss == find;});}
/// <summary>
/// Matches the whole result string exactly and case-sensitively, with no parsing of its contents.
/// </summary>
public Row Find_result(string find){return rowList.Find( (Row x) => {return x.result == find;});}
	public List<Row> FindAll_result(string find){return rowList.FindAll( (Row x) => {return x.result == find;});}
public Row Find_result_boundary(string find){return rowList.Find( (Row x) => {return x.result_boundary == find;});}
	public List<Row> FindAll_result_boundary(string find){return rowList.FindAll( (Row x) => {return x.result_boundary == find;});}
/// <summary>
/// Exact float equality, so the value passed in must equal the parsed jackpot bit for bit.
/// </summary>
public Row Find_jackpot(float find){return rowList.Find( (Row x) => {return x.jackpot == find;});}
	public List<Row> FindAll_jackpot(float find){return rowList.FindAll( (Row x) => {return x.jackpot == find;});}
public Row Find_jackpot_boundary(string find){return rowList.Find( (Row x) => {return x.jackpot_boundary == find;});}
	public List<Row> FindAll_jackpot_boundary(string find){return rowList.FindAll( (Row x) => {return x.jackpot_boundary == find;});}
	


	// ROW 
	public class Row {
		/// <summary>
		/// The field order matches the CSV column order in Load, from id in column 0 to
		/// jackpot_boundary in column 9.
		/// </summary>
		public int id;
		public string name;
		public string summary;
		public string spawn;
		public string boundary;
		public int boss;
		public string result;
		public string result_boundary;
		public float jackpot;
		public string jackpot_boundary;
	}


}
