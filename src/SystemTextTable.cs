/*
 * Holds key and text pairs loaded from CSV text or from a JSON array node; each load clears the
 * earlier rows first. GetSystemText in CSVDataManager reads these rows through Find_key.
 */
using UnityEngine;
using System.Collections.Generic;
using C2TPro;
// this.name : 파일명
public class SystemTextTable : TableLoader {

	private bool isLoaded;

	public class Row {
		public string key;
		public string text;
	}

	private List<Row> rowList = new List<Row>();

	public bool IsLoaded() {
		return isLoaded;
	}

    public List<Row> GetRowList()
    {
        return rowList;
    }

	public override void Load(string csv) {
		rowList.Clear();

		string[][] grid = CsvParser2.Parse(csv);

		// Row 0 is the header and is skipped; each later row needs a key cell and a text cell.
		for (int i = 1; i < grid.Length; i++) {
			Row row = new Row();
			row.key = grid[i][0];
			row.text = (grid[i][1]);
			rowList.Add(row);
		}

		isLoaded = true;
	}

    /// <summary>
    /// Row field names must match the JSON property names, key and text.
    /// </summary>
    public override void Load_FBDB(object datas)
    {
        List<object> arrayObject = (List<object>)datas;

        rowList.Clear();
        for (int i = 0; i < arrayObject.Count; ++i)
        {
            Row row = new Row();
            string jsonString = LitJson.JsonMapper.ToJson(arrayObject[i]);
            //콘솔찍으면 객체명과 객체 값들이 각각 트리구조(배열)로 출력되는것을 확인할수있다.
            //{    "object name":   {      "value name":"value"    } }
            row = JsonUtility.FromJson<Row>(jsonString);
            rowList.Add(row);
        }

        isLoaded = true;
    }

	public int NumRows() {
		return rowList.Count;
	}

	public Row GetAt(int i) {
		if(rowList.Count <= i) return null;
		return rowList[i];
	}

	public Row Find_key(string find) {
		// Returns the first row with the key, or null. When a key repeats, its later rows are
		// never returned here.
		return rowList.Find(x => x.key == find);
	}

	public List<Row> FindAll_key(string find) {
		return rowList.FindAll(x => x.key == find);
	}

	public Row Find_text(string find) {
		return rowList.Find(x => x.text == find);
	}

	public List<Row> FindAll_text(string find) {
		return rowList.FindAll(x => x.text == find);
	}
}
