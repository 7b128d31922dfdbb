/*
 * Holds ship rows filled by Load_FBDB from a list of objects, with each element converted to JSON
 * and mapped onto Row by field name. The load clears rowList first and marks the table loaded at
 * the end. Lookups scan rowList in load order: Find returns the first match or null, and FindAll
 * returns a new list of all matches. Results stay empty until a load has run.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

public class shipTable : TableLoader
{
	/// <summary>
	/// Becomes true when Load_FBDB finishes; a load that throws partway leaves it as it was, with
	/// rowList already cleared.
	/// </summary>
	private bool isLoaded = false;

	public bool IsLoaded()
	{
		return isLoaded;
	}

	/// <summary>
	/// JsonUtility fills these public fields by matching JSON key names; a key with a different
	/// name or spelling leaves the field at 0 or null without an error.
	/// </summary>
	public class Row {
		public int id;
		public string name;
		public string img;
		public string spr;
		public int tier;
		public int build_time;
		public int build_gold;
		public int artifact;
		public string recipe;
		public int score_add;
		public int speed;
		public int max_gold;
		public int max_object;
		public int max_trade;
		public int hp;
		public int bp_add;
		public int tp_add;
		public int ep_add;
		public int cost;
		public string description;
        public int repair_cost;
        public string immediate_costtype;
        public int immediate_cost;
    }

    List<Row> rowList = new List<Row>();

	/// <summary>
	/// Hands out the list itself, so caller changes affect NumRows, GetAt and all Find results.
	/// </summary>
	public List<Row> GetRowList()
	{
		return rowList;
	}

	public override void Load_FBDB(object datas)
	{
		// The cast runs before Clear, so a datas value that is not a List<object> throws and
		// leaves the old rows intact.
		List<object> itemList = (List<object>)datas;

		rowList.Clear();

		for (int i = 0; i < itemList.Count; ++i)
		{
			var row = new Row();

			// Round-trips the element through LitJson text because JsonUtility.FromJson parses
			// only a JSON string, not an object graph.
			var jsonStream = LitJson.JsonMapper.ToJson(itemList[i]);
			row = UnityEngine.JsonUtility.FromJson<Row>(jsonStream);

			rowList.Add(row);
		}

		isLoaded = true;
	}

    // 엑셀의 행개수만큼
    public int NumRows()
	{
		return rowList.Count;
	}
	
	// i번째 행 (i는 0부터 시작) 
	public Row GetAt(int i)
	{
		// Only i at or past Count returns null; a negative i reaches the list indexer and throws.
		if(rowList.Count <= i)
			return null;
		
		return rowList[i];
	}
						
	// 컬럼 id를 기준으로 검색
	public Row Find_id(int find)
	{
		// With duplicate ids the first row in load order wins; FindAll_id returns all of them.
		return rowList.Find(x => x.id == find);
	}
	public List<Row> FindAll_id(int find)
	{
		return rowList.FindAll(x => x.id == find);
	}
	// 컬럼 name를 기준으로 검색
	public Row Find_name(string find)
	{
		// Ordinal, case-sensitive comparison; passing null finds a row whose name key was missing
		// from the JSON, since that field stays null.
		return rowList.Find(x => x.name == find);
	}
	public List<Row> FindAll_name(string find)
	{
		return rowList.FindAll(x => x.name == find);
	}
	// 컬럼 img를 기준으로 검색
	public Row Find_img(string find)
	{
		return rowList.Find(x => x.img == find);
	}
	public List<Row> FindAll_img(string find)
	{
		return rowList.FindAll(x => x.img == find);
	}
	// 컬럼 spr를 기준으로 검색
	public Row Find_spr(string find)
	{
		return rowList.Find(x => x.spr == find);
	}
	public List<Row> FindAll_spr(string find)
	{
		return rowList.FindAll(x => x.spr == find);
	}
	// 컬럼 tier를 기준으로 검색
	public Row Find_tier(int find)
	{
		// For tiers 2, 1 and 2 in load order, Find_tier(2) returns the first row and
		// FindAll_tier(2) returns the first and third.
		return rowList.Find(x => x.tier == find);
	}
	public List<Row> FindAll_tier(int find)
	{
		return rowList.FindAll(x => x.tier == find);
	}
	// 컬럼 build_time를 기준으로 검색
	public Row Find_build_time(int find)
	{
		return rowList.Find(x => x.build_time == find);
	}
	public List<Row> FindAll_build_time(int find)
	{
		return rowList.FindAll(x => x.build_time == find);
	}
	// 컬럼 build_gold를 기준으로 검색
	public Row Find_build_gold(int find)
	{
		return rowList.Find(x => x.build_gold == find);
	}
	public List<Row> FindAll_build_gold(int find)
	{
		return rowList.FindAll(x => x.build_gold == find);
	}
	// 컬럼 artifact를 기준으로 검색
	public Row Find_artifact(int find)
	{
		return rowList.Find(x => x.artifact == find);
	}
	public List<Row> FindAll_artifact(int find)
	{
		return rowList.FindAll(x => x.artifact == find);
	}
	// 컬럼 recipe를 기준으로 검색
	public Row Find_recipe(string find)
	{
		return rowList.Find(x => x.recipe == find);
	}
	public List<Row> FindAll_recipe(string find)
	{
		return rowList.FindAll(x => x.recipe == find);
	}
	// 컬럼 score_add를 기준으로 검색
	public Row Find_score_add(int find)
	{
		return rowList.Find(x => x.score_add == find);
	}
	public List<Row> FindAll_score_add(int find)
	{
		return rowList.FindAll(x => x.score_add == find);
	}
	// 컬럼 speed를 기준으로 검색
	public Row Find_speed(int find)
	{
		return rowList.Find(x => x.speed == find);
	}
	public List<Row> FindAll_speed(int find)
	{
		return rowList.FindAll(x => x.speed == find);
	}
	// 컬럼 max_gold를 기준으로 검색
	public Row Find_max_gold(int find)
	{
		return rowList.Find(x => x.max_gold == find);
	}
	public List<Row> FindAll_max_gold(int find)
	{
		return rowList.FindAll(x => x.max_gold == find);
	}
	// 컬럼 max_object를 기준으로 검색
	public Row Find_max_object(int find)
	{
		return rowList.Find(x => x.max_object == find);
	}
	public List<Row> FindAll_max_object(int find)
	{
		return rowList.FindAll(x => x.max_object == find);
	}
	// 컬럼 max_trade를 기준으로 검색
	public Row Find_max_trade(int find)
	{
		return rowList.Find(x => x.max_trade == find);
	}
	public List<Row> FindAll_max_trade(int find)
	{
		return rowList.FindAll(x => x.max_trade == find);
	}
	// 컬럼 hp를 기준으로 검색
	public Row Find_hp(int find)
	{
		return rowList.Find(x => x.hp == find);
	}
	public List<Row> FindAll_hp(int find)
	{
		return rowList.FindAll(x => x.hp == find);
	}
	// 컬럼 bp_add를 기준으로 검색
	public Row Find_bp_add(int find)
	{
		return rowList.Find(x => x.bp_add == find);
	}
	public List<Row> FindAll_bp_add(int find)
	{
		return rowList.FindAll(x => x.bp_add == find);
	}
	// 컬럼 tp_add를 기준으로 검색
	public Row Find_tp_add(int find)
	{
		return rowList.Find(x => x.tp_add == find);
	}
	public List<Row> FindAll_tp_add(int find)
	{
		return rowList.FindAll(x => x.tp_add == find);
	}
	// 컬럼 ep_add를 기준으로 검색
	public Row Find_ep_add(int find)
	{
		return rowList.Find(x => x.ep_add == find);
	}
	public List<Row> FindAll_ep_add(int find)
	{
		return rowList.FindAll(x => x.ep_add == find);
	}
	// 컬럼 cost를 기준으로 검색
	public Row Find_cost(int find)
	{
		return rowList.Find(x => x.cost == find);
	}
	public List<Row> FindAll_cost(int find)
	{
		return rowList.FindAll(x => x.cost == find);
	}
	// 컬럼 description를 기준으로 검색
	public Row Find_description(string find)
	{
		// Matches the whole description exactly; no substring or trimmed comparison is done.
		return rowList.Find(x => x.description == find);
	}
	public List<Row> FindAll_description(string find)
	{
		return rowList.FindAll(x => x.description == find);
	}
}
