/*
 * Keeps rows of an id, an lv and five integer columns named type_100 to type_300, loaded from CSV
 * or from database objects. Load and Load_FBDB replace the whole list and then set isLoaded. Every
 * lookup is a linear scan in load order that returns the first match or null. The FindAll_ methods
 * instead return a new list of all matches.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using C2TPro;
using LitJson;

public class expTable : TableLoader
{
	private List<Row> rowList = new List<expTable.Row>();
	private bool isLoaded = false;
	
	public bool IsLoaded()
	{
		return isLoaded;
	}
	
	public List<Row> GetRowList()
	{
		return rowList;
	}

    public expTable()
	{
	}
	
	public override void Load(string csv)
	{
		rowList.Clear();
		string[][] array = CsvParser2.Parse(csv);
		// Skips the header at index 0 and needs seven cells per row. Each empty cell is stored as
		// 0, so a row with cells 5, 5, empty, 120 and three empties gets type_100 0 and type_150
		// 120.
		for (int j = 1; j < array.Length; ++j)
		{
			Row row = new expTable.Row();
			row.id = (string.IsNullOrEmpty(array[j][0]) ? 0 : Convert.ToInt32(array[j][0]));
			row.lv = (string.IsNullOrEmpty(array[j][1]) ? 0 : Convert.ToInt32(array[j][1]));
			row.type_100 = (string.IsNullOrEmpty(array[j][2]) ? 0 : Convert.ToInt32(array[j][2]));
			row.type_150 = (string.IsNullOrEmpty(array[j][3]) ? 0 : Convert.ToInt32(array[j][3]));
			row.type_200 = (string.IsNullOrEmpty(array[j][4]) ? 0 : Convert.ToInt32(array[j][4]));
			row.type_250 = (string.IsNullOrEmpty(array[j][5]) ? 0 : Convert.ToInt32(array[j][5]));
			row.type_300 = (string.IsNullOrEmpty(array[j][6]) ? 0 : Convert.ToInt32(array[j][6]));

			rowList.Add(row);
		}

		isLoaded = true;
	}
	
	public override void Load_FBDB(object datas)
	{
		List<object> list = (List<object>)datas;
		rowList.Clear();
		
		for (int i = 0; i < list.Count; i++)
		{			
			Row row = new expTable.Row();
			var getKeysJson = JsonMapper.ToJson(list[i]);
			// JsonUtility matches JSON keys to the Row field names, so a key that is missing or
			// spelled differently leaves that field at 0.
			row = JsonUtility.FromJson<Row>(getKeysJson);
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
		// Returns null for i equal to or above NumRows(). Negative i is not checked and throws.
		if (rowList.Count <= i)
		{
			return null;
		}
		
		return rowList[i]; 
	}
	public Row Find_id(int find)
	{
		return rowList.Find((Row x) => x.id == find);
	}
	public List<Row> FindAll_id(int find)
	{
		return rowList.FindAll((Row x) => x.id == find);
	}
	public Row Find_lv(int find)
	{
		return rowList.Find((Row x) => x.lv == find);
	}
	public List<Row> FindAll_lv(int find)
	{
		return rowList.FindAll((Row x) => x.lv == find);
	}
	public Row Find_type_100(int find)
	{
		return rowList.Find((Row x) => x.type_100 == find);
	}
	public List<Row> FindAll_type_100(int find)
	{
		return rowList.FindAll((Row x) => x.type_100 == find);
	}
	public Row Find_type_150(int find)
	{
		return rowList.Find((Row x) => x.type_150 == find);
	}
	public List<Row> FindAll_type_150(int find)
	{
		return rowList.FindAll((Row x) => x.type_150 == find);
	}
	public Row Find_type_200(int find)
	{
		return rowList.Find((Row x) => x.type_200 == find);
	}
	public List<Row> FindAll_type_200(int find)
	{
		return rowList.FindAll((Row x) => x.type_200 == find);
	}
	public Row Find_type_250(int find)
	{
		return rowList.Find((Row x) => x.type_250 == find);
	}
	public List<Row> FindAll_type_250(int find)
	{
		return rowList.FindAll((Row x) => x.type_250 == find);
	}
	public Row Find_type_300(int find)
	{
		return rowList.Find((Row x) => x.type_300 == find);
	}
	public List<Row> FindAll_type_300(int find)
	{
		return rowList.FindAll((Row x) => x.type_300 == find);
	}

	public class Row
	{
		public int id;
		public int lv;
		public int type_100;
		public int type_150;
		public int type_200;
		public int type_250;
		public int type_300;
	}
}
