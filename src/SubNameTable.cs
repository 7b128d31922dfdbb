/*
 * Holds rows of index, sub1, sub2 and attr, loaded either from CSV text or from a JSON array node;
 * each load clears the earlier rows first. Lookups scan the list in order: a Find returns the
 * first match or null, and a FindAll returns every match.
 */
using UnityEngine;
using System.Collections.Generic;
using C2TPro;
// this.name : 파일명
public class SubNameTable : TableLoader {

	private bool isLoaded;

	public class Row {
		public int index;
		public string sub1;
		public string sub2;
		public string attr;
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

		// Row 0 is the header and is skipped, and every later row needs at least four cells. An
		// empty index becomes 0, while non-numeric text makes Convert.ToInt32 throw.
		for (int i = 1; i < grid.Length; i++) {
			Row row = new Row();
			row.index = string.IsNullOrEmpty(grid[i][0]) ? 0 : System.Convert.ToInt32(grid[i][0]); 
			row.sub1 = grid[i][1];
			row.sub2 = (grid[i][2]);
			row.attr = (grid[i][3]);
			rowList.Add(row);
		}

		isLoaded = true;
	}

    /// <summary>
    /// Expects a JSON array of row objects. Each one is re-serialized and mapped onto Row by field
    /// name.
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
		// An index at or past the end of the list gives null.
		if(rowList.Count <= i) return null;
		return rowList[i];
	}

	public Row Find_index(int find) {
		// Returns the first row with this index, so when an index repeats, only its earliest row
		// is found.
		return rowList.Find(x => x.index == find);
	}

	public List<Row> FindAll_index(int find) {
		return rowList.FindAll(x => x.index == find);
	}

	public Row Find_sub1(string find) {
		return rowList.Find(x => x.sub1 == find);
	}

	public List<Row> FindAll_sub1(string find) {
		return rowList.FindAll (x => x.sub1 == find);
	}

	public Row Find_sub2(string find) {
		return rowList.Find(x => x.sub2 == find);
	}

	public List<Row> FindAll_sub2(string find) {
		return rowList.FindAll (x => x.sub2 == find);
	}

	public Row Find_attr(string find) {
		
		return rowList.Find (x => x.attr == find);
	}

	public List<Row> FindAll_attr(string find) {
		return rowList.FindAll(x => x.attr == find);
	}
}
