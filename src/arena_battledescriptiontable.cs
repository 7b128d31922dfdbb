/*
 * Sorts battle description rows into four lists by the type text in each row: basic attacks, basic
 * dodges, skills and statuses. Rows come from either CSV or a list of objects. Both loaders clear
 * all four lists first and drop rows whose type matches none of the enum names. Basic rows carry
 * id 0 for attack and 2 for dodge. The CSV loader sets these ids from the subtype column, and the
 * object loader routes basic rows by them, so both paths fill the lists alike.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;

public class arena_battledescriptiontable : TableLoader
{
	public class Row
	{
		public string type;     // basic,skill,status만 구분성이 있는데 큰 의미는 없어보임.
		public int id;          // basic은 basic id, skill은 skill id, status는 flag식별할수있는 숫자
		public string name;     // 표시되는 명칭
		public string desc;     // 톱니바퀴 버튼 눌렀을때 나오는 표시되는 설명
		public string predesc;  // 실질적인 애니메이션의 파라미터로 들어간 type식별하는 스트링값
		public string audiofx;		// 표시되는 소리 파일 명칭. 지정값 없으면 default사용
		public string effectname;	// 표시되는 effect파일 명칭. 지정값 없으면 default사용
		public string iconname;     // 설명의 아이콘 명칭
	}
	
	public List<Row> basicAttackList = new List<Row>();
	public List<Row> basicDodgeList = new List<Row>();
	public List<Row> skillList = new List<Row>();
	public List<Row> statusList = new List<Row>();
	
	public enum Flag_BasicType	// grid의 컬럼명을 그대로 사용중
	{
		attack	,dodge	
	}
	public enum Flag_Type
	{
		basic	,skill	,status
	}
	
	public override void Load(string csv) {
		
		basicAttackList.Clear();
		basicDodgeList.Clear();
		skillList.Clear();
		statusList.Clear();
		
		string[][] grid = C2TPro.CsvParser2.Parse( csv );
		for(int i = 1 ; i < grid.Length ; i++) 
		{
			// Matching compares against the enum names as text, so type must be exactly "basic",
			// "skill" or "status". CSV rows leave the type field unset.
			if(grid[i][0] == Flag_Type.basic.ToString())
			{
				Row row = new Row();
				
				// For a row "basic,dodge,Dodge,...", cell 1 matches the dodge name, so id becomes
				// 2 and the row goes to basicDodgeList. A basic row with any other subtype is
				// dropped.
				if(grid[i][1] == Flag_BasicType.attack.ToString())
				{
					row.id = 0;
					row.name = grid[i][2];
					row.desc = grid[i][3];
					row.predesc = grid[i][4];
					row.audiofx = grid[i][5];
					row.effectname = grid[i][6];
					row.iconname = grid[i][7];
					
					basicAttackList.Add(row);
				}
				else if(grid[i][1] == Flag_BasicType.dodge.ToString())
				{
					row.id = 2;
					row.name = grid[i][2];
					row.desc = grid[i][3];
					row.predesc = grid[i][4];
					row.audiofx = grid[i][5];
					row.effectname = grid[i][6];
					row.iconname = grid[i][7];

					basicDodgeList.Add(row);
				}
			}
			else if(grid[i][0] == Flag_Type.skill.ToString()||grid[i][0] == Flag_Type.status.ToString())
			{
				Row row = new Row();
				
				// For skill and status rows, cell 1 is the numeric id, or 0 when empty.
				row.id = string.IsNullOrEmpty(grid[i][1]) ? 0 : System.Convert.ToInt32(grid[i][1]);
				row.name = grid[i][2];
				row.desc = grid[i][3];
				row.predesc = grid[i][4];
				row.audiofx = grid[i][5];
				row.effectname = grid[i][6];
				row.iconname = grid[i][7];
				
				if(grid[i][0] == Flag_Type.skill.ToString())
				{
					skillList.Add(row);
				}
				else if(grid[i][0] == Flag_Type.status.ToString())
				{
					statusList.Add(row);
				}
			}
		}
	}
	
	public override void Load_FBDB(object datas)
	{
		List<object> list = (List<object>)datas;
		
		basicAttackList.Clear();
		basicDodgeList.Clear();
		skillList.Clear();
		statusList.Clear();
		
		for (int i=0; i < list.Count; ++i)
		{
			Row newRow = new Row();
			
			string convertedJsonText = LitJson.JsonMapper.ToJson(list[i]);
			newRow = JsonUtility.FromJson<Row> (convertedJsonText);
			
			if(newRow.type == Flag_Type.basic.ToString())
			{
				if(newRow.id == 0)
					basicAttackList.Add(newRow);
				else if(newRow.id == 2)
					basicDodgeList.Add(newRow);
			}
			else if(newRow.type == Flag_Type.skill.ToString())
			{
				skillList.Add(newRow);
			}
			else if(newRow.type == Flag_Type.status.ToString())
			{
				statusList.Add(newRow);
			}
		}
	}
}
