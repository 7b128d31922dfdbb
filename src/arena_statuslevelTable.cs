using UnityEngine;
using System.Collections.Generic;
using LitJson;

public class arena_statuslevelTable : TableLoader
{
	public class Row
	{
		public string	status;                      // Grid의 컬럼명 그대로 사용중. 아레나_BattleDescription 테이블에 있는 것과 비교하면 된다.
		public string	level;                       // 레벨의 명칭 타입. 이 수치는 인디케이터 증감량과 연관있음. low,high같은 타입을 명시하면 됨.
		public int	min;                         // 이 구간타입의 최소 수치
		public int	max;                         // 이 구간타입의 최대 수치
	}
	
	/// <summary>
	/// Keys exist only for statuses that appear in the data. Indexing an absent flag throws
	/// KeyNotFoundException, so use TryGetValue.
	/// </summary>
	public Dictionary<Flag,List<Row>> rowDictionary = new Dictionary<Flag, List<Row>>();			// 실제 사용할 Dictionary
	
	public enum Flag
	{
		total		,	// grid의 컬럼명을 그대로 사용중
		hp			,
		atk			,
		def			,
		aps		
	}
	
	public override void Load(string csv) {
		
		rowDictionary.Clear();
		
		string[][] grid = C2TPro.CsvParser2.Parse( csv );
		for(int i = 1 ; i < grid.Length ; i++) 
		{
			Row row = new Row();
			row.level = grid[i][1];
			row.min = string.IsNullOrEmpty(grid[i][2]) ? 0 : System.Convert.ToInt32(grid[i][2]);
			row.max = string.IsNullOrEmpty(grid[i][3]) ? 0 : System.Convert.ToInt32(grid[i][3]);
			
			// Enum.Parse is case-sensitive and throws on an unknown or empty name. A numeric cell
			// such as "1" also parses, giving hp.
			Flag statusFlag = (Flag) System.Enum.Parse(typeof(Flag),grid[i][0]);
			
			if(!rowDictionary.ContainsKey(statusFlag))
			{
				rowDictionary.Add(statusFlag, new List<Row>());
			}
				
			// Rows keep file order within each status.
			rowDictionary[statusFlag].Add(row);	
		}
	}
	
	public override void Load_FBDB(object datas)
	{
		List<object> list = (List<object>) datas;
		
		rowDictionary.Clear();
		
		for (int i=0; i < list.Count; ++i)
		{
			Row newRow = new Row();
			
			string convertedJsonText = LitJson.JsonMapper.ToJson(list[i]);
			newRow = JsonUtility.FromJson<Row> (convertedJsonText);

			Flag statusFlag = (Flag) System.Enum.Parse(typeof(Flag),newRow.status);

			if(!rowDictionary.ContainsKey(statusFlag))
				rowDictionary.Add(statusFlag, new List<Row>());
			
			rowDictionary[statusFlag].Add(newRow);	
		}
	}
}
