/*
 * Holds seven-field rows, six strings and an integer tier, loaded from CSV text or from a list of
 * objects through a JSON round trip. Each load clears the list first and sets the loaded flag once
 * every row is in. The lookups scan in list order and return either the first match or null, or
 * every match in a new list.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using C2TPro;
using UnityEngine;

public class text_timelineTable : TableLoader
{
	private bool isLoaded;

	private List<Row>	rowList		= new  List<Row>();
	
	public text_timelineTable()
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
		
		string[][] grid = CsvParser2.Parse(csv);
		for(int y = 1; y < grid.Length; ++y) 
		{
			Row row 	= new Row();
			
 			row.key = grid[y][0];
 			row.sender = grid[y][1];
 			row.from = grid[y][2];
 			row.img = grid[y][3];
 			// A blank tier cell reads as 0, so FindAll_tier(0) returns those rows together with
 			// any whose tier really is 0. Text such as "x" makes Convert.ToInt32 throw.
 			row.tier = string.IsNullOrEmpty(grid[y][4]) ? default(int) : Convert.ToInt32( grid[y][4] );
 			row.description = grid[y][5];
 			row.summary = grid[y][6];
			
			rowList.Add(row);
		}
		
		isLoaded = true;
	}

	public override void Load_FBDB(object datas)
	{
		// Each object is serialized by LitJson and parsed by JsonUtility into a Row by matching
		// JSON keys to field names, so fields with no key stay null or 0.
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
	/// Indexes at or beyond Count give null instead of throwing.
	/// </summary>
	public Row GetAt(int i)
	{
		if (rowList.Count <= i)
			return null;
		return rowList[i];
	}

	public Row Find_key(string find)
	{
		return rowList.Find( x => x.key == find );
	}

	public List<Row> FindAll_key(string find)
	{
		return rowList.FindAll( x => x.key == find );
	}

	public Row Find_sender(string find)
	{
		return rowList.Find( x => x.sender == find );
	}

	public List<Row> FindAll_sender(string find)
	{
		return rowList.FindAll( x => x.sender == find );
	}

	public Row Find_from(string find)
	{
		return rowList.Find( x => x.from == find );
	}

	public List<Row> FindAll_from(string find)
	{
		return rowList.FindAll( x => x.from == find );
	}

	public Row Find_img(string find)
	{
		return rowList.Find( x => x.img == find );
	}

	public List<Row> FindAll_img(string find)
	{
		return rowList.FindAll( x => x.img == find );
	}

	public Row Find_tier(int find)
	{
		return rowList.Find( x => x.tier == find );
	}

	public List<Row> FindAll_tier(int find)
	{
		return rowList.FindAll( x => x.tier == find );
	}

	public Row Find_description(string find)
	{
		return rowList.Find( x => x.description == find );
	}

	public List<Row> FindAll_description(string find)
	{
		return rowList.FindAll( x => x.description == find );
	}

	public Row Find_summary(string find)
	{
		return rowList.Find( x => x.summary == find );
	}

	public List<Row> FindAll_summary(string find)
	{
		return rowList.FindAll( x => x.summary == find );
	}

	public class Row
	{
		public string key;
		public string sender;
		public string from;
		public string img;
		public int tier;
		public string description;
		public string summary;
	}
}
