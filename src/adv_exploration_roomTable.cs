/*
 * Loads rows of id, name and summary from CSV text or from a list of objects into one list, and
 * searches that list by any field. Both loaders clear the list in place rather than replacing it,
 * so a list returned earlier by GetRowList shows the rows of the latest load.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;

public class adv_exploration_roomTable : TableLoader
{
	public class Row
	{
		public int	id;                                  // id
		public string	name;                        // name,id로 조회
		public string	summary;                     // summary
	}
	
	
	public List<Row> GetRowList() {
		return rowList;
	}
	
	public override void Load(string csv) {
		
		rowList.Clear();
		
		string[][] grid = C2TPro.CsvParser2.Parse( csv );
		for(int i = 1 ; i < grid.Length ; i++) {
			Row row = new Row();
			
			row.id = string.IsNullOrEmpty(grid[i][0]) ? 0 : System.Convert.ToInt32(grid[i][0]);
			row.name = grid[i][1];
			row.summary = grid[i][2];
			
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
			
			// LitJson writes each object out as JSON and Unity's JsonUtility reads it back,
			// filling Row fields by matching key names. A key with no matching field is ignored,
			// and a missing key leaves its field at the default.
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
	public Row Find_summary(string find) {
		return rowList.Find(x => x.summary == find);
	}
	public List<Row> FindAll_summary(string find) {
		return rowList.FindAll(x => x.summary == find);
	}
	
	bool			isLoaded = false;
	public bool IsLoaded() {
		return isLoaded;
	}
	
	private List<Row> rowList = new List<Row>();			// 실제 사용할 row 리스트.
}
