/*
 * Holds count and cost pairs filled from a list of objects: each element goes to JSON through
 * LitJson and back into a Row through JsonUtility, and each call replaces rowList in full.
 */
using UnityEngine;
using System.Collections.Generic;

public class heroslotextendTable :TableLoader
{
	public List<Row> rowList = new List<Row>();
	
	public heroslotextendTable()
	{
	}

	public override void Load_FBDB(object datas)
	{
		List<object> Datalist = (List<object>)datas;
		rowList.Clear();

		for (int i = 0; i < Datalist.Count; ++i)
		{
			heroslotextendTable.Row row = new heroslotextendTable.Row();
			string stringdata = LitJson.JsonMapper.ToJson(Datalist[i]);
			row = JsonUtility.FromJson<heroslotextendTable.Row>(stringdata);
			
			rowList.Add(row);
		}
	}

	public class Row
	{
		public int count;
		public int cost;
	}
}
