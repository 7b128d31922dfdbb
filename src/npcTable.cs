//npc - NPC

using UnityEngine;
using System.Collections.Generic;

public class npcTable :TableLoader
{
	private bool isLoaded = false;
	private List<Row> rowList = new List<Row>();
	
	public npcTable()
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

		string[][] grid = C2TPro.CsvParser2.Parse(csv);
		for(int i = 1; i < grid.Length; ++i)
		{
			npcTable.Row row = new npcTable.Row();
			// The id column is kept as text with no numeric conversion, so "7" and "07" are
			// different ids.
			row.id = grid[i][0];
			row.sender = grid[i][1];
			row.from = grid[i][2];
			row.icon = grid[i][3];
				
			rowList.Add(row);
		}
		
		isLoaded = true;
	}

	/// <summary>
	/// Each list element is turned into JSON with LitJson and read back with JsonUtility, which
	/// matches keys to the four string fields by name; keys with no matching field are ignored.
	/// </summary>
	public override void Load_FBDB(object datas)
	{
		List<object> Datalist = (List<object>)datas;
		rowList.Clear();

		for (int i = 0; i < Datalist.Count; ++i)
		{
			npcTable.Row row = new npcTable.Row();
			string stringdata = LitJson.JsonMapper.ToJson(Datalist[i]);
			row = JsonUtility.FromJson<npcTable.Row>(stringdata);
			
			rowList.Add(row);
		}

		isLoaded = true;
	}

	public int NumRows()
	{
		return rowList.Count;
	}
	
	/// <summary>
	/// Returns null for an index at or past the end; a negative index still reaches the list
	/// indexer and throws ArgumentOutOfRangeException.
	/// </summary>
	public Row GetAt(int i )
	{
		if( rowList.Count <= i )
		{
			return null;
		}
		
		return rowList[i];
	}
	
	/// <summary>
	/// String equality here is ordinal and case-sensitive, so "Npc1" does not match "npc1"; a null
	/// argument matches only rows whose id is null.
	/// </summary>
	public Row Find_id(string find)
	{
		return rowList.Find(x => x.id == find);
	}
	
	public List<Row> FindAll_id(string find)
	{
		return rowList.FindAll(x => x.id == find);
	}
	
	public Row Find_sender(string find)
	{
		return rowList.Find(x => x.sender == find);
	}
	
	public List<Row> FindAll_sender(string find)
	{
		return rowList.FindAll(x => x.sender == find);
	}
	
	public Row Find_from(string find)
	{
		return rowList.Find(x => x.from == find);
	}
	
	public List<Row> FindAll_from(string find)
	{
		return rowList.FindAll(x => x.from == find);
	}
	
	public Row Find_icon(string find)
	{
		return rowList.Find(x => x.icon == find);
	}
	
	public List<Row> FindAll_icon(string find)
	{
		return rowList.FindAll(x => x.icon == find);
	}

	public class Row
	{
		public string id;
		public string sender;
		public string from;
		public string icon;
	}
}
