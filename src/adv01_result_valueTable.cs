/*
 * Keeps the rows of a result-value table, loaded from CSV or from database entries, with a lookup
 * on each column. Load skips the first CSV line and converts the five cells of each row by
 * position, turning empty numeric cells into 0. Load_FBDB round-trips each entry through LitJson
 * and JsonUtility, which fill the Row fields by name. Both loaders clear the list before filling
 * it, and only afterwards mark the table as loaded.
 */
using System;
using System.Collections.Generic;
using C2TPro;
using UnityEngine;
using LitJson;
using System.Globalization;

public class adv01_result_valueTable : TableLoader
{
	
	private bool isLoaded = false;
	private List<Row> rowList = new List<Row>();
	public  bool IsLoaded(){ return isLoaded;}
	public  List<Row> GetRowList(){ return rowList;}

	public override void Load(string csv) {
		rowList.Clear();
		string[][] grid = CsvParser2.Parse(csv);
		// Each row after the header must have at least 5 cells, or the indexing below throws.
		for(int i = 1 ; i < grid.Length ; i++) {
			
			Row  row = new Row();
			// An empty cell becomes 0, while a non-numeric cell throws a FormatException from
			// Convert.
			row.id = string.IsNullOrEmpty(grid[i][0])? 0 : Convert.ToInt32(grid[i][0]);
			row.result =				grid[i][1]; 
			row.rate = string.IsNullOrEmpty(grid[i][2])? 0 : Convert.ToInt32(grid[i][2]);
			// Read with the invariant culture, so "1.5" stays 1.5 whatever the device's decimal
			// separator.
			row.value = string.IsNullOrEmpty(grid[i][3])? 0f : Convert.ToSingle(grid[i][3], CultureInfo.InvariantCulture);
			// The text is stored as it comes from the parser, with no trimming or conversion.
			row.text =				grid[i][4]; 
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
			// Row fields with no matching JSON key keep their default values.
			row = JsonUtility.FromJson<Row>(JsonString);
			rowList.Add(row);
		}
		isLoaded = true;
	}

	public int NumRows(){
		return rowList.Count;
	}

	public Row GetAt(int i){
		// Returns null when i is at or past Count; a negative i throws from the list indexer.
		if(rowList.Count <= i)
			return null;
		else
			return rowList[i];
	}

	public Row Find_id(int find){return rowList.Find( (Row x) => {return x.id == find;});}
	public List<Row> FindAll_id(int find){return rowList.FindAll( (Row x) => {return x.id == find;});}
public Row Find_result(string find){return rowList.Find( (Row x) => {return x.result == find;});}
	public List<Row> FindAll_result(string find){return rowList.FindAll( (Row x) => {return x.result == find;});}
public Row Find_rate(int find){return rowList.Find( (Row x) => {return x.rate == find;});}
	public List<Row> FindAll_rate(int find){return rowList.FindAll( (Row x) => {return x.rate == find;});}
/// <summary>
/// Uses exact float equality, so 1.5 matches only a value parsed as exactly 1.5f.
/// </summary>
public Row Find_value(float find){return rowList.Find( (Row x) => {return x.value == find;});}
	public List<Row> FindAll_value(float find){return rowList.FindAll( (Row x) => {return x.value == find;});}
public Row Find_text(string find){return rowList.Find( (Row x) => {return x.text == find;});}
	public List<Row> FindAll_text(string find){return rowList.FindAll( (Row x) => {return x.text == find;});}
	


	// ROW 
	public class Row {
		/// <summary>
		/// The field order matches the CSV column order in Load, from id in column 0 to text in
		/// column 4.
		/// </summary>
		public int id;
		public string result;
		public int rate;
		public float value;
		public string text;
	}


}
