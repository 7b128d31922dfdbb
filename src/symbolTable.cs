/*
 * Holds three-field rows, an integer id and two strings, loaded from CSV text or from a list of
 * objects, and each load replaces earlier contents. The lookups scan rows in order: each Find
 * method returns the first row whose field equals the argument, or null, and each FindAll method
 * collects every such row into a new list.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using C2TPro;
using UnityEngine;

public class symbolTable : TableLoader
{
	private bool isLoaded;

	private List<Row>	rowList		= new  List<Row>();
	
	public symbolTable()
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
		// The grid's first line is skipped as a header, and every later line needs at least three
		// cells.
		for(int y = 1; y < grid.Length; ++y) 
		{
			Row row 	= new Row();
			
 			// A blank id cell becomes 0, so several blank-id rows all answer Find_id(0), and
 			// Find_id returns only the first of them.
 			row.id = string.IsNullOrEmpty(grid[y][0]) ? default(int) : Convert.ToInt32( grid[y][0] );
 			row.type = grid[y][1];
 			row.iconname = grid[y][2];
			
			rowList.Add(row);
		}
		
		isLoaded = true;
	}

	/// <summary>
	/// Sets isLoaded, like Load.
	/// </summary>
	public override void Load_FBDB(object datas)
	{
		// Each element goes through a JSON round trip: LitJson serializes it and JsonUtility fills
		// Row fields by matching key names.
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

	public Row Find_type(string find)
	{
		return rowList.Find( x => x.type == find );
	}

	public List<Row> FindAll_type(string find)
	{
		return rowList.FindAll( x => x.type == find );
	}

	public Row Find_iconname(string find)
	{
		return rowList.Find( x => x.iconname == find );
	}

	public List<Row> FindAll_iconname(string find)
	{
		return rowList.FindAll( x => x.iconname == find );
	}

	public class Row
	{
		public int id;
		public string type;
		public string iconname;
	}
}
