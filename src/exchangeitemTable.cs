/*
 * Loads exchange items from CSV or from database objects and offers lookups by column. Each item
 * has store identifiers and prices in several currencies. Load and Load_FBDB both clear the list
 * before filling it and set isLoaded only after the loop ends, so a throw partway leaves a partly
 * filled list and isLoaded unchanged. Find_ methods return the first row in load order or null,
 * and FindAll_ methods return a new, possibly empty list.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using C2TPro;
using LitJson;

public class exchangeitemTable : TableLoader
{
	private List<Row> rowList = new List<exchangeitemTable.Row>();
	private bool isLoaded = false;
	
	public bool IsLoaded()
	{
		return isLoaded;
	}
	
	public List<Row> GetRowList()
	{
		return rowList;
	}

    public exchangeitemTable()
	{
	}
	
	public override void Load(string csv)
	{
		rowList.Clear();
		string[][] array = CsvParser2.Parse(csv);
		// Row 0 is the header, and each row needs at least 15 cells (indexes 0 to 14). Empty
		// numeric cells become 0, so an empty price_KRW cell reads as 0. Non-numeric text such as
		// "abc" makes Convert throw, which ends the load with the rows read so far kept.
		for (int j = 1; j < array.Length; ++j)
		{
			Row row = new exchangeitemTable.Row();
			row.id = (string.IsNullOrEmpty(array[j][0]) ? 0 : Convert.ToInt32(array[j][0]));
			row.name = array[j][1];
			row.desc = array[j][2];
			row.amount = (string.IsNullOrEmpty(array[j][3]) ? 0 : Convert.ToInt32(array[j][3]));
			row.price_KRW = (string.IsNullOrEmpty(array[j][4]) ? 0 : Convert.ToInt32(array[j][4]));
			// Convert.ToSingle is given the invariant culture, so a value like "0.99" reads the same
			// where the decimal separator is a comma.
			row.price_USD = (string.IsNullOrEmpty(array[j][5]) ? 0 : Convert.ToSingle(array[j][5], CultureInfo.InvariantCulture));
			row.price_JPY = (string.IsNullOrEmpty(array[j][6]) ? 0 : Convert.ToInt32(array[j][6]));
			row.iconname = array[j][7];
			row.android = array[j][8];
			row.ios = array[j][9];
			row.onestore = array[j][10];
			row.price_type = array[j][11];
			row.price_dia = (string.IsNullOrEmpty(array[j][12]) ? 0 : Convert.ToInt32(array[j][12]));
			row.link_item = (string.IsNullOrEmpty(array[j][13]) ? 0 : Convert.ToInt32(array[j][13]));
			row.infourl = (string.IsNullOrEmpty(array[j][14]) ? 0 : Convert.ToInt32(array[j][14]));
			rowList.Add(row);
		}

		isLoaded = true;
	}
	
	/// <summary>
	/// The cast throws if datas is not a List&lt;object&gt;. Each entry is turned back into JSON so
	/// fields bind by key name.
	/// </summary>
	public override void Load_FBDB(object datas)
	{
		List<object> list = (List<object>)datas;
		rowList.Clear();		
		for (int i = 0; i < list.Count; i++)
		{			
			Row row = new exchangeitemTable.Row();
			var getKeysJson = JsonMapper.ToJson(list[i]);
			row = JsonUtility.FromJson<Row>(getKeysJson);
			rowList.Add(row);
		}

		isLoaded = true;
	}
	public int NumRows()
	{
		return rowList.Count;
	}
	public Row GetAt(int i)
	{
		// Guards only indexes past the end: with 10 rows GetAt(10) returns null, while GetAt(-1)
		// throws.
		if (rowList.Count <= i)
		{
			return null;
		}
		
		return rowList[i]; 
	}
	public Row Find_id(int find)
	{
		return rowList.Find((Row x) => x.id == find);
	}
	public List<Row> FindAll_id(int find)
	{
		return rowList.FindAll((Row x) => x.id == find);
	}
	public Row Find_name(string find)
	{
		return rowList.Find((Row x) => x.name == find);
	}
	public List<Row> FindAll_name(string find)
	{
		return rowList.FindAll((Row x) => x.name == find);
	}
	public Row Find_desc(string find)
	{
		return rowList.Find((Row x) => x.desc == find);
	}
	public List<Row> FindAll_desc(string find)
	{
		return rowList.FindAll((Row x) => x.desc == find);
	}
	public Row Find_amount(int find)
	{
		return rowList.Find((Row x) => x.amount == find);
	}
	public List<Row> FindAll_amount(int find)
	{
		return rowList.FindAll((Row x) => x.amount == find);
	}
	public Row Find_price_KRW(int find)
	{
		return rowList.Find((Row x) => x.price_KRW == find);
	}
	public List<Row> FindAll_price_KRW(int find)
	{
		return rowList.FindAll((Row x) => x.price_KRW == find);
	}
	/// <summary>
	/// Compares floats exactly, so the argument must equal the stored value. 0.99f matches a row
	/// read from "0.99", but a value reached by arithmetic may differ by rounding and miss.
	/// </summary>
	public Row Find_price_USD(float find)
	{
		return rowList.Find((Row x) => x.price_USD == find);
	}
	public List<Row> FindAll_price_USD(float find)
	{
		return rowList.FindAll((Row x) => x.price_USD == find);
	}
	public Row Find_price_JPY(int find)
	{
		return rowList.Find((Row x) => x.price_JPY == find);
	}
	public List<Row> FindAll_price_JPY(int find)
	{
		return rowList.FindAll((Row x) => x.price_JPY == find);
	}
	public Row Find_iconname(string find)
	{
		return rowList.Find((Row x) => x.iconname == find);
	}
	public List<Row> FindAll_iconname(string find)
	{
		return rowList.FindAll((Row x) => x.iconname == find);
	}

	public class Row
	{
		public int id;
		public string name;
		public string desc;
		public int amount;
		public int price_KRW;
		public float price_USD;
		public int price_JPY;
		public string iconname;
		public string android;
		public string ios;
		public string onestore;
		public string price_type;
		public int price_dia;
		public int link_item;
		public int infourl;
	}
}
