/*
 * Keeps the rows of a monster table, loaded from CSV or from database entries, with a lookup on
 * each column. The table keeps hit points and power twice: as the strings hp and power, and as the
 * numbers hpvalue and powervalue. The numeric lookups compare only the numbers. Load fills the
 * numbers straight from CSV columns 5 and 8 and leaves the strings null. Load_FBDB reads the
 * strings from JSON and then converts them into the numbers. Both loaders clear the list before
 * filling it and set the loaded flag at the end.
 */
using System;
using System.Collections.Generic;
using C2TPro;
using UnityEngine;
using LitJson;
using System.Globalization;

public class adv_battle_monsterTable : TableLoader
{
	
	private bool isLoaded = false;
	private List<Row> rowList = new List<Row>();
	public  bool IsLoaded(){ return isLoaded;}
	public  List<Row> GetRowList(){ return rowList;}

	public override void Load(string csv) {
		rowList.Clear();
		string[][] grid = CsvParser2.Parse(csv);
		// Skips grid[0], and each later row needs at least 12 cells.
		for(int i = 1 ; i < grid.Length ; i++) {
			
			Row  row = new Row();
			row.id = string.IsNullOrEmpty(grid[i][0])? 0 : Convert.ToInt32(grid[i][0]);
			row.name =				grid[i][1]; 
			row.img =				grid[i][2]; 
			row.gender = string.IsNullOrEmpty(grid[i][3])? 0 : Convert.ToInt32(grid[i][3]);
			row.type = string.IsNullOrEmpty(grid[i][4])? 0 : Convert.ToInt32(grid[i][4]);
			// Converted as an Int32 and widened into the long field, so a CSV value past int range
			// throws an OverflowException here. For example, "2500" becomes 2500L.
			row.hpvalue = string.IsNullOrEmpty(grid[i][5])? 0 : Convert.ToInt32(grid[i][5]);
			row.min_dice = string.IsNullOrEmpty(grid[i][6])? 0 : Convert.ToInt32(grid[i][6]);
			// dodge, min_power and max_power are read with the invariant culture, so "0.25" stays
			// 0.25 whatever the device's decimal separator.
			row.dodge = string.IsNullOrEmpty(grid[i][7])? 0f : Convert.ToSingle(grid[i][7], CultureInfo.InvariantCulture);
			row.powervalue = string.IsNullOrEmpty(grid[i][8])? 0 : Convert.ToInt32(grid[i][8]);
			row.min_power = string.IsNullOrEmpty(grid[i][9])? 0f : Convert.ToSingle(grid[i][9], CultureInfo.InvariantCulture);
			row.max_power = string.IsNullOrEmpty(grid[i][10])? 0f : Convert.ToSingle(grid[i][10], CultureInfo.InvariantCulture);
			row.result = string.IsNullOrEmpty(grid[i][11])? 0 : Convert.ToInt32(grid[i][11]);
			rowList.Add(row);
		}
		isLoaded = true;
	}
	public override void Load_FBDB(object datas) {
		// Throws an InvalidCastException unless datas is a List<object>.
		List<object> DBEntry = (List<object>) datas;
		rowList.Clear();
		for(int i = 0 ; i < DBEntry.Count ; i++) { 
			Row  row  = new Row();
			string JsonString = JsonMapper.ToJson(DBEntry[i]);
			// JsonUtility matches JSON keys to Row field names, so the hp and power keys land in
			// the string fields.
			row = JsonUtility.FromJson<Row>(JsonString);
			// Replaces any hpvalue from the JSON with the value parsed from hp, using 0 when hp is
			// null or empty. For example, hp "1500000000000" gives an hpvalue of 1500000000000.
			// Non-numeric text throws.
			row.hpvalue = string.IsNullOrEmpty(row.hp) ? 0 : System.Convert.ToInt64(row.hp);
			// Derives powervalue from the power string by the same rule as hpvalue.
			row.powervalue = string.IsNullOrEmpty(row.power) ? 0 : System.Convert.ToInt64(row.power);
			rowList.Add(row);
		}
		isLoaded = true;
	}

	public int NumRows(){
		return rowList.Count;
	}

	public Row GetAt(int i){
		// Returns null at or past Count; a negative index throws.
		if(rowList.Count <= i)
			return null;
		else
			return rowList[i];
	}

	public Row Find_id(int find){return rowList.Find( (Row x) => {return x.id == find;});}
	public List<Row> FindAll_id(int find){return rowList.FindAll( (Row x) => {return x.id == find;});}
public Row Find_name(string find){return rowList.Find( (Row x) => {return x.name == find;});}
	public List<Row> FindAll_name(string find){return rowList.FindAll( (Row x) => {return x.name == find;});}
public Row Find_img(string find){return rowList.Find( (Row x) => {return x.img == find;});}
	public List<Row> FindAll_img(string find){return rowList.FindAll( (Row x) => {return x.img == find;});}
public Row Find_gender(int find){return rowList.Find( (Row x) => {return x.gender == find;});}
	public List<Row> FindAll_gender(int find){return rowList.FindAll( (Row x) => {return x.gender == find;});}
public Row Find_type(int find){return rowList.Find( (Row x) => {return x.type == find;});}
	public List<Row> FindAll_type(int find){return rowList.FindAll( (Row x) => {return x.type == find;});}
/// <summary>
/// The int argument is widened to long, so only an hpvalue within int range can ever match.
/// </summary>
public Row Find_hp(int find){return rowList.Find( (Row x) => {return x.hpvalue == find;});}
	public List<Row> FindAll_hp(int find){return rowList.FindAll( (Row x) => {return x.hpvalue == find;});}
public Row Find_min_dice(int find){return rowList.Find( (Row x) => {return x.min_dice == find;});}
	public List<Row> FindAll_min_dice(int find){return rowList.FindAll( (Row x) => {return x.min_dice == find;});}
public Row Find_dodge(float find){return rowList.Find( (Row x) => {return x.dodge == find;});}
	public List<Row> FindAll_dodge(float find){return rowList.FindAll( (Row x) => {return x.dodge == find;});}
/// <summary>
/// Compares against powervalue, not the power string, with the same int range limit as Find_hp.
/// </summary>
public Row Find_power(int find){return rowList.Find( (Row x) => {return x.powervalue == find;});}
	public List<Row> FindAll_power(int find){return rowList.FindAll( (Row x) => {return x.powervalue == find;});}
public Row Find_min_power(float find){return rowList.Find( (Row x) => {return x.min_power == find;});}
	public List<Row> FindAll_min_power(float find){return rowList.FindAll( (Row x) => {return x.min_power == find;});}
public Row Find_max_power(float find){return rowList.Find( (Row x) => {return x.max_power == find;});}
	public List<Row> FindAll_max_power(float find){return rowList.FindAll( (Row x) => {return x.max_power == find;});}
public Row Find_result(int find){return rowList.Find( (Row x) => {return x.result == find;});}
	public List<Row> FindAll_result(int find){return rowList.FindAll( (Row x) => {return x.result == find;});}
	


	// ROW 
	public class Row {
		public int id;
		public string name;
		public string img;
		public int gender;
		public int type;
		/// <summary>
		/// Raw text from a database entry; it stays null after a CSV Load.
		/// </summary>
		public string hp;
		public long hpvalue;
		public int min_dice;
		public float dodge;
		/// <summary>
		/// Filled directly from column 8 by Load, or from power by Load_FBDB.
		/// </summary>
		public long powervalue;
		public string power;
		public float min_power;
		public float max_power;
		public int result;
	}


}
