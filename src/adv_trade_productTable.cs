/*
 * Loads trade products from CSV or from a list of objects into one list, and offers first-match
 * and all-match lookups on every column. Each product has an id, name, icon, integer cost and two
 * float suggested prices. The CSV path converts each numeric cell and gives 0 for an empty one,
 * while the object path leaves conversion to the JSON round trip. isLoaded turns true only once a
 * load finishes.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;
using System.Globalization;

public class adv_trade_productTable : TableLoader
{
	public class Row
	{
		public int	id;                                  // id
		public string	name;                        // name
		public string	icon;                        // icon
		public int	cost_price;                  // cost_price
		public float	min_suggest_price;           // min_suggest_price
		public float	max_suggest_price;           // max_suggest_price
	}
	
	
	public List<Row> GetRowList() {
		return rowList;
	}
	
	public override void Load(string csv) {
		
		rowList.Clear();
		
		string[][] grid = C2TPro.CsvParser2.Parse( csv );
		// Starting at 1 skips the header row. Each data row needs at least six cells, read by
		// position, so id is cell 0 and max_suggest_price is cell 5.
		for(int i = 1 ; i < grid.Length ; i++) {
			Row row = new Row();
			
			row.id = string.IsNullOrEmpty(grid[i][0]) ? 0 : System.Convert.ToInt32(grid[i][0]);
			row.name = grid[i][1];
			row.icon = grid[i][2];
			row.cost_price = string.IsNullOrEmpty(grid[i][3]) ? 0 : System.Convert.ToInt32(grid[i][3]);
			// Convert.ToSingle reads with the invariant culture, so a cell like "1.5" reads the same
			// whatever the device's decimal separator. An empty cell gives 0f.
			row.min_suggest_price = string.IsNullOrEmpty(grid[i][4]) ? 0f : System.Convert.ToSingle(grid[i][4], CultureInfo.InvariantCulture);
			row.max_suggest_price = string.IsNullOrEmpty(grid[i][5]) ? 0f : System.Convert.ToSingle(grid[i][5], CultureInfo.InvariantCulture);
			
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
		if(rowList.Count <= i){ return null; }	return rowList[i];
	}
	/// <summary>
	/// Returns the first row in load order with this id, or null if none matches. FindAll_id
	/// instead returns every match in a new list, which is empty when none match.
	/// </summary>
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
	public Row Find_cost_price(int find) {
		return rowList.Find(x => x.cost_price == find);
	}
	public List<Row> FindAll_cost_price(int find) {
		return rowList.FindAll(x => x.cost_price == find);
	}
	/// <summary>
	/// Matching is by exact float equality. A row read from the cell "2.5" is found by 2.5f, since
	/// that value is exactly representable.
	/// </summary>
	public Row Find_min_suggest_price(float find) {
		return rowList.Find(x => x.min_suggest_price == find);
	}
	public List<Row> FindAll_min_suggest_price(float find) {
		return rowList.FindAll(x => x.min_suggest_price == find);
	}
	public Row Find_max_suggest_price(float find) {
		return rowList.Find(x => x.max_suggest_price == find);
	}
	public List<Row> FindAll_max_suggest_price(float find) {
		return rowList.FindAll(x => x.max_suggest_price == find);
	}
	
	bool			isLoaded = false;
	public bool IsLoaded() {
		return isLoaded;
	}
	
	private List<Row> rowList = new List<Row>();			// 실제 사용할 row 리스트.
}
