/*
 * Holds rows of an id and three strings, loaded from CSV text or from a list of objects, and
 * answers lookups over them. Load and Load_FBDB both empty the same list before refilling it, and
 * they set isLoaded only after the last row is added. The GetAt and Find methods then read that
 * list in load order.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;

public class adv_exploration_fieldTable : TableLoader
{
	public class Row
	{
		public int	id;                                  // id
		public string	name;                        // name
		public string	icon_state;                  // icon_state
		public string	icon_block;                  // icon_block
	}
	
	
	public List<Row> GetRowList() {
		return rowList;
	}
	
	/// <summary>
	/// Row 0 of the parsed grid is treated as a header and skipped. Each later row needs at least
	/// four cells. An empty id cell becomes 0, while a non-numeric one makes Convert.ToInt32 throw.
	/// </summary>
	public override void Load(string csv) {
		
		rowList.Clear();
		
		string[][] grid = C2TPro.CsvParser2.Parse( csv );
		for(int i = 1 ; i < grid.Length ; i++) {
			Row row = new Row();
			
			row.id = string.IsNullOrEmpty(grid[i][0]) ? 0 : System.Convert.ToInt32(grid[i][0]);
			row.name = grid[i][1];
			row.icon_state = grid[i][2];
			row.icon_block = grid[i][3];
			
			rowList.Add(row);
		}
		
		isLoaded = true;
	}
	
	public override void Load_FBDB(object datas)
	{
		List<object> list = (List<object>)datas;
		
		rowList.Clear();
		
		for (int i=0; i < list.Count; ++i)
		{
			Row newRow = new Row();
			
			string convertedJsonText = LitJson.JsonMapper.ToJson(list[i]);
			newRow = JsonUtility.FromJson<Row> (convertedJsonText);
			
			rowList.Add (newRow);
		}

		isLoaded = true;
	}
	
	public int NumRows() {
		return rowList.Count;
	}
	
	public Row GetAt(int i) {
		// Only an index at or past the end yields null; otherwise the row at that position is
		// returned.
		if(rowList.Count <= i){ return null; }	return rowList[i];
	}
	public Row Find_id(int find) {
		return rowList.Find(x => x.id == find);
	}
	public List<Row> FindAll_id(int find) {
		return rowList.FindAll(x => x.id == find);
	}
	public Row Find_name(string find) {
		return rowList.Find(x => x.name == find);
	}
	public List<Row> FindAll_name(string find) {
		return rowList.FindAll(x => x.name == find);
	}
	public Row Find_icon_state(string find) {
		return rowList.Find(x => x.icon_state == find);
	}
	public List<Row> FindAll_icon_state(string find) {
		return rowList.FindAll(x => x.icon_state == find);
	}
	public Row Find_icon_block(string find) {
		return rowList.Find(x => x.icon_block == find);
	}
	public List<Row> FindAll_icon_block(string find) {
		return rowList.FindAll(x => x.icon_block == find);
	}
	
	bool			isLoaded = false;
	public bool IsLoaded() {
		return isLoaded;
	}
	
	private List<Row> rowList = new List<Row>();			// 실제 사용할 row 리스트.
}
