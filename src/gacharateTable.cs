/*
 * Holds pairs of an integer id and an integer value. Load fills them from CSV text and Load_FBDB
 * from database objects, and either one sets isLoaded when it finishes.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using C2TPro;
using LitJson;

public class gacharateTable : TableLoader
{
	private List<Row> rowList = new List<gacharateTable.Row>();
	private bool isLoaded = false;
	
	public bool IsLoaded()
	{
		return isLoaded;
	}
	
	public List<Row> GetRowList()
	{
		return rowList;
	}

    public gacharateTable()
	{
	}
	
	public override void Load(string csv)
	{
		rowList.Clear();
		string[][] array = CsvParser2.Parse(csv);
		// The header line at index 0 is skipped. An empty value cell becomes 0, so rows with no
		// value still load and match Find_value(0).
		for (int j = 1; j < array.Length; ++j)
		{
			Row row = new gacharateTable.Row();
			row.id = (string.IsNullOrEmpty(array[j][0]) ? 0 : Convert.ToInt32(array[j][0]));
			row.value = (string.IsNullOrEmpty(array[j][1]) ? 0 : Convert.ToInt32(array[j][1]));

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
			Row row = new gacharateTable.Row();
			var getKeysJson = JsonMapper.ToJson(list[i]);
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
	public Row Find_value(int find)
	{
		// When values repeat, the row loaded first wins, while FindAll_value returns each of them.
		return rowList.Find((Row x) => x.value == find);
	}
	public List<Row> FindAll_value(int find)
	{
		return rowList.FindAll((Row x) => x.value == find);
	}

	public class Row
	{
		public int id;
		public int value;
	}
}
