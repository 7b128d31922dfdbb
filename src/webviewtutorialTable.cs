/*
 * Holds web view tutorial rows filled only from database objects; GetAll hands back the live list.
 */
using System.Collections.Generic;
using LitJson;
using C2TPro;
using UnityEngine;

public class webviewtutorialTable : TableLoader
{
	List<Row> rowList = new List<Row>();

	public webviewtutorialTable()
	{
	}
	
	public override void Load_FBDB(object datas)
	{
		List<object> objList = (List<object>)datas;

		rowList.Clear();
		for (int i = 0; i < objList.Count; ++i)
		{
			var r = new Row();
			string json = JsonMapper.ToJson(objList[i]);
			// JSON keys must match the Row field names.
			r = JsonUtility.FromJson<Row >(json);
			rowList.Add(r);
		}
	}

	/// <summary>
	/// Callers get the internal list, so changes they make alter this table.
	/// </summary>
	public List<webviewtutorialTable.Row> GetAll()
	{
		return this.rowList;
	}

	public class Row
	{
		public string category;
		public string url;
		public int position;
		public string datauid;
	}
}
