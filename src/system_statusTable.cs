/*
 * Holds key/value string pairs, filled only through Load_FBDB because Load's body is empty.
 * Load_FBDB casts its argument to a list, turns each element into a Row through a JSON round trip,
 * and replaces earlier contents.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using C2TPro;
using UnityEngine;

public class system_statusTable : TableLoader
{
	public List<Row>	rowList		= new  List<Row>();
	
	public system_statusTable()
	{
	}

	public override void Load(string csv)
	{
		
	}

	public override void Load_FBDB(object datas)
	{
		List<object> listDatas = (List<object>)datas;
		rowList.Clear();

		for(int y = 0; y < listDatas.Count; ++y) 
		{
			Row row = new Row();
			string strdata = LitJson.JsonMapper.ToJson(listDatas[y]);
			row = JsonUtility.FromJson<Row>(strdata);
			rowList.Add(row);
		}
	}

	public class Row
	{
		public string key;
		public string value;
	}
}
