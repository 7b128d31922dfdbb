/*
 * Keeps client event rows in a list that Load fills from CSV or Load_FBDB fills from database
 * objects, and answers lookups by column. Both loaders empty the list first and set isLoaded
 * afterwards, so IsLoaded reports that a load has finished. Lookups scan the list in load order:
 * each Find_ method returns the first match or null, and each FindAll_ method returns a new list
 * that is empty when nothing matches.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using C2TPro;
using LitJson;

public class event_list_clientTable : TableLoader
{
	private List<Row> rowList = new List<event_list_clientTable.Row>();
    private bool isLoaded = false;

    public bool IsLoaded()
    {
        return isLoaded;
    }

    public List<Row> GetRowList()
    {
        // Returns the live list, not a copy, so the next Load clears what the caller holds.
        return rowList;
    }

    public event_list_clientTable()
	{
	}
	
	public override void Load(string csv)
	{
		rowList.Clear();
		string[][] array = CsvParser2.Parse(csv);
		for (int j = 1; j < array.Length; ++j)
		{
            // Each row is parsed inside its own try, so a row that fails is dropped and logged by
            // its first cell while later rows still load. A row fails when its id or tier is not
            // numeric or when it has fewer than eight cells.
            try
            {
                Row row = new event_list_clientTable.Row();
                row.id = (string.IsNullOrEmpty(array[j][0]) ? 0 : Convert.ToInt32(array[j][0]));
                row.event_description = array[j][1];
                row.event_summary = array[j][2];
                row.tier = (string.IsNullOrEmpty(array[j][3]) ? 0 : Convert.ToInt32(array[j][3]));
                row.img = array[j][4];
                row.answerlist = array[j][5];
                row.title_type = array[j][6];
                row.title_desc = array[j][7];
                rowList.Add(row);
            }
            catch
            {
                Debug.Log(array[j][0]);
            }
		}

        isLoaded = true;
	}
	
	public override void Load_FBDB(object datas)
	{
		List<object> list = (List<object>)datas;
		rowList.Clear();		
		for (int i = 0; i < list.Count; i++)
		{			
			Row row = new event_list_clientTable.Row();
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
		// Only the upper end is guarded: with 3 rows GetAt(3) returns null, but a negative index
		// still throws.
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
	public Row Find_event_description(string find)
	{
		return rowList.Find((Row x) => x.event_description == find);
	}
	public List<Row> FindAll_event_description(string find)
	{
		return rowList.FindAll((Row x) => x.event_description == find);
	}
	public Row Find_event_summary(string find)
	{
		return rowList.Find((Row x) => x.event_summary == find);
	}
	public List<Row> FindAll_event_summary(string find)
	{
		return rowList.FindAll((Row x) => x.event_summary == find);
	}
	public Row Find_tier(int find)
	{
		return rowList.Find((Row x) => x.tier == find);
	}
	public List<Row> FindAll_tier(int find)
	{
		return rowList.FindAll((Row x) => x.tier == find);
	}
	public Row Find_img(string find)
	{
		return rowList.Find((Row x) => x.img == find);
	}
	public List<Row> FindAll_img(string find)
	{
		return rowList.FindAll((Row x) => x.img == find);
	}


	public class Row
	{
		public int id;
		public string event_description;
		public string event_summary;
		public int tier;
		public string img;
		public string answerlist;
		public string title_type;
		public string title_desc;
	}
}
