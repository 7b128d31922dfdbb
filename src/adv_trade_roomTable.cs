/*
 * Loads trade rooms, each with a name, summary, spawn text and jackpot settings, from CSV or from
 * a list of objects into one list. Every lookup method scans that list in load order. Both loaders
 * clear the list first, so a second load replaces rows rather than adding to them. isLoaded
 * becomes true once either loader finishes, and numeric CSV cells convert to 0 when empty.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;
using System.Globalization;

public class adv_trade_roomTable : TableLoader
{
	public class Row
	{
		public int	id;                                  // id
		public string	name;                        // 방이름
		public string	summary;                     // 방 설명
		public string	spawn;                       // 방에 있는 상품리스트
		public int	jackpot_item;                // 특별 판매 item tid
		public float	jackpot;                     // 특별 판매 item 출현 확률
		public int	jackpot_price;               // 특별 판매 가격(item 지정)
		public int	dungeon_tp;                  // TP구매
	}
	
	
	public List<Row> GetRowList() {
		return rowList;
	}
	
	public override void Load(string csv) {
		
		rowList.Clear();
		
		string[][] grid = C2TPro.CsvParser2.Parse( csv );
		for(int i = 1 ; i < grid.Length ; i++) {
			Row row = new Row();
			
			// Cells are read by position, so each data row needs at least eight cells. For a row
			// "7,Hall,desc,list,1001,0.05,300,2" this gives id 7, jackpot_item 1001, jackpot
			// 0.05f, jackpot_price 300 and dungeon_tp 2.
			row.id = string.IsNullOrEmpty(grid[i][0]) ? 0 : System.Convert.ToInt32(grid[i][0]);
			row.name = grid[i][1];
			row.summary = grid[i][2];
			// spawn is kept as the raw cell text; nothing here splits it.
			row.spawn = grid[i][3];
			row.jackpot_item = string.IsNullOrEmpty(grid[i][4]) ? 0 : System.Convert.ToInt32(grid[i][4]);
			// The probability is read with a point as the decimal separator. Its range is not
			// checked here.
			row.jackpot = string.IsNullOrEmpty(grid[i][5]) ? 0f : System.Convert.ToSingle(grid[i][5], CultureInfo.InvariantCulture);
			row.jackpot_price = string.IsNullOrEmpty(grid[i][6]) ? 0 : System.Convert.ToInt32(grid[i][6]);
			row.dungeon_tp = string.IsNullOrEmpty(grid[i][7]) ? 0 : System.Convert.ToInt32(grid[i][7]);
			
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
			
			// LitJson turns the object into JSON text, and JsonUtility reads that into a new Row
			// by matching keys to field names. Any field without a key keeps its default, such as
			// 0 or null.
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
	public Row Find_spawn(string find) {
		return rowList.Find(x => x.spawn == find);
	}
	public List<Row> FindAll_spawn(string find) {
		return rowList.FindAll(x => x.spawn == find);
	}
	public Row Find_jackpot_item(int find) {
		return rowList.Find(x => x.jackpot_item == find);
	}
	public List<Row> FindAll_jackpot_item(int find) {
		return rowList.FindAll(x => x.jackpot_item == find);
	}
	/// <summary>
	/// Uses exact float equality against jackpot, so only a value equal to the stored float finds a
	/// row.
	/// </summary>
	public Row Find_jackpot(float find) {
		return rowList.Find(x => x.jackpot == find);
	}
	public List<Row> FindAll_jackpot(float find) {
		return rowList.FindAll(x => x.jackpot == find);
	}
	public Row Find_jackpot_price(int find) {
		return rowList.Find(x => x.jackpot_price == find);
	}
	public List<Row> FindAll_jackpot_price(int find) {
		return rowList.FindAll(x => x.jackpot_price == find);
	}
	public Row Find_dungeon_tp(int find) {
		return rowList.Find(x => x.dungeon_tp == find);
	}
	public List<Row> FindAll_dungeon_tp(int find) {
		return rowList.FindAll(x => x.dungeon_tp == find);
	}
	
	/// <summary>
	/// Set to true at the end of each load; nothing in this class sets it back to false.
	/// </summary>
	bool			isLoaded = false;
	public bool IsLoaded() {
		return isLoaded;
	}
	
	private List<Row> rowList = new List<Row>();			// 실제 사용할 row 리스트.
}
