/*
 * Keeps the rows of a result-text table, loaded from CSV or from database entries, with lookups by
 * id, result or rate. Load reads only the first three CSV columns. Load_FBDB maps every field by
 * name through JSON, so it alone can fill the type_ text fields. Both loaders clear the list
 * before filling it and set the loaded flag when done.
 */
using System;
using System.Collections.Generic;
using C2TPro;
using UnityEngine;
using LitJson;

public class adv01_result_textTable : TableLoader
{
	
	private bool isLoaded = false;
	private List<Row> rowList = new List<Row>();
	public  bool IsLoaded(){ return isLoaded;}
	public  List<Row> GetRowList(){ return rowList;}

	public override void Load(string csv) {
		rowList.Clear();
		string[][] grid = CsvParser2.Parse(csv);
		// Skips grid[0] as the header, and each later row needs at least 3 cells.
		for(int i = 1 ; i < grid.Length ; i++) {
			
			Row  row = new Row();
			// An empty id or rate cell becomes 0; for example, "7" gives 7 and "" gives 0.
			row.id = string.IsNullOrEmpty(grid[i][0])? 0 : Convert.ToInt32(grid[i][0]);
			row.result =				grid[i][1]; 
			row.rate = string.IsNullOrEmpty(grid[i][2])? 0 : Convert.ToInt32(grid[i][2]);
			rowList.Add(row);
		}
		isLoaded = true;
	}
	public override void Load_FBDB(object datas) {
		List<object> DBEntry = (List<object>) datas;
		rowList.Clear();
		for(int i = 0 ; i < DBEntry.Count ; i++) { 
			Row  row  = new Row();
			string JsonString = JsonMapper.ToJson(DBEntry[i]);
			// JsonUtility fills the Row fields whose names match the JSON keys, including the
			// type_ fields.
			row = JsonUtility.FromJson<Row>(JsonString);
			rowList.Add(row);
		}
		isLoaded = true;
	}

	public int NumRows(){
		return rowList.Count;
	}

	public Row GetAt(int i){
		// Returns null for an index at or past Count, while a negative index throws.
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
	


	// ROW 
	public class Row {
		public int id;
		public string result;
		public int rate;
		/// <summary>
		/// After a CSV Load, this field and the other type_ fields stay null, because Load never
		/// assigns them.
		/// </summary>
		public string type_1_description;
		public string type_1_summary;
		public string type_2_description;
		public string type_2_summary;
		public string type_4_description;
		public string type_4_summary;
		public string type_0_description;
		public string type_0_summary;
	}


}
