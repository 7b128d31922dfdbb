/*
 * Loads artifacts from CSV or from a list of objects into one list, which the Find and FindAll
 * methods search. Each artifact has an id, name, icon, tier, description, effect text and a float
 * grade factor. Both loaders empty that same list before filling it and set isLoaded when done, so
 * GetRowList keeps returning the same list object across reloads.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;

public class artifactTable : TableLoader
{
	public class Row
	{
		public int	id;                                  // id
		public string	name;                        // name
		public string	icon;                        // icon 테이블에 저장된 sprite의 명칭
		public int	tier;                        // 등급
		public string	description;                 // 유물 설명
		public string	effect;                      // 유물 적용되는 효과(적용되는 파라미터 인데 표시는 되지만 수정은 불가능하게 해 주시길)
		public float	gradefactor;                 // 랜덤박스에서 사용되는 등급 확률 비례수치(낮을 수록 순서대로 후순위우선)
	}
	
	
	public List<Row> GetRowList() {
		return rowList;
	}
	
	public override void Load(string csv) {
		
		rowList.Clear();
		
		string[][] grid = C2TPro.CsvParser2.Parse( csv );
		// Index 0 is the header. Each later row needs seven cells, read by position, and empty id
		// or tier cells become 0.
		for(int i = 1 ; i < grid.Length ; i++) {
			Row row = new Row();
			
			row.id = string.IsNullOrEmpty(grid[i][0]) ? 0 : System.Convert.ToInt32(grid[i][0]);
			row.name = grid[i][1];
			row.icon = grid[i][2];
			row.tier = string.IsNullOrEmpty(grid[i][3]) ? 0 : System.Convert.ToInt32(grid[i][3]);
			row.description = grid[i][4];
			// effect is stored as the raw cell text; nothing here parses it.
			row.effect = grid[i][5];
			// The decimal separator is always a point, whatever the current culture. An empty cell gives 0f.
			row.gradefactor = string.IsNullOrEmpty(grid[i][6]) ? 0f : System.Convert.ToSingle(grid[i][6], System.Globalization.CultureInfo.InvariantCulture);
			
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
			// JsonUtility fills the Row fields whose names match the JSON keys written by LitJson.
			// Unmatched fields keep defaults such as 0 or null.
			newRow = JsonUtility.FromJson<Row> (convertedJsonText);
			
			rowList.Add (newRow);
		}
		
		isLoaded = true;
	}
	
	public int NumRows() {
		return rowList.Count;
	}
	
	public Row GetAt(int i) {
		// Returns null for any index at or beyond the count, so a caller looping up to NumRows
		// gets every row.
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
	public Row Find_icon(string find) {
		return rowList.Find(x => x.icon == find);
	}
	public List<Row> FindAll_icon(string find) {
		return rowList.FindAll(x => x.icon == find);
	}
	public Row Find_tier(int find) {
		return rowList.Find(x => x.tier == find);
	}
	public List<Row> FindAll_tier(int find) {
		return rowList.FindAll(x => x.tier == find);
	}
	public Row Find_description(string find) {
		return rowList.Find(x => x.description == find);
	}
	public List<Row> FindAll_description(string find) {
		return rowList.FindAll(x => x.description == find);
	}
	public Row Find_effect(string find) {
		return rowList.Find(x => x.effect == find);
	}
	public List<Row> FindAll_effect(string find) {
		return rowList.FindAll(x => x.effect == find);
	}
	/// <summary>
	/// Compares gradefactor by exact float equality, so a search for 0.5f finds rows whose cell
	/// read "0.5".
	/// </summary>
	public Row Find_gradefactor(float find) {
		return rowList.Find(x => x.gradefactor == find);
	}
	public List<Row> FindAll_gradefactor(float find) {
		return rowList.FindAll(x => x.gradefactor == find);
	}
	
	bool			isLoaded = false;
	public bool IsLoaded() {
		return isLoaded;
	}
	
	private List<Row> rowList = new List<Row>();			// 실제 사용할 row 리스트.
}
