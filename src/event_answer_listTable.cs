/*
 * Holds rows of an id and a text, filled from CSV text or from a list of database objects, and
 * looked up by id. Each load replaces the earlier rows instead of adding to them.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using C2TPro;
using LitJson;

public class event_answer_listTable : TableLoader
{
	private List<Row> rowList = new List<event_answer_listTable.Row>();
	
	public event_answer_listTable()
	{
	}
	
	public override void Load(string csv)
	{
		rowList.Clear();
		string[][] array = CsvParser2.Parse(csv);
		// Starts at 1 so the header line is not made into a row. An empty id cell becomes 0.
		for (int j = 1; j < array.Length; j++)
		{
			Row row = new event_answer_listTable.Row();
			row.id = (string.IsNullOrEmpty(array[j][0]) ? 0 : Convert.ToInt32(array[j][0]));
			row.desc = array[j][1];
			rowList.Add(row);
		}
	}
	
	public override void Load_FBDB(object datas)
	{
		List<object> list = (List<object>)datas;
		rowList.Clear();
		for (int i = 0; i < list.Count; i++)
		{			
			Row row = new event_answer_listTable.Row();
			var getKeysJson = JsonMapper.ToJson(list[i]);
			row = JsonUtility.FromJson<Row>(getKeysJson);
			rowList.Add(row);
		}
	}
	public Row Find_id(int find)
	{
		return rowList.Find((Row x) => x.id == find);
	}


	public class Row
	{
		public int id;
		public string desc;
	}
}
