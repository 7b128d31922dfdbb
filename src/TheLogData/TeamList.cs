/*
 * Keeps the user's teams in a dictionary keyed by team id and tells the onAddTeam and onRemoveTeam
 * listeners after each add, update or removal. A fixed table prices the next team from the current
 * count.
 */
using UnityEngine;
using System.Collections.Generic;

namespace TheLogData
{
	public class TeamList
	{
		public Dictionary<int,Team> TeamDic = new Dictionary<int, Team>();
		
		public TeamList()
		{
		}

		public delegate void OnAddTeam(Team data);
		public OnAddTeam onAddTeam;
		public delegate void OnRemoveTeam(int data);
		public OnRemoveTeam onRemoveTeam;

		public void AddTeam(Log_ProtoBuf_Data.UserTeam data)
		{
			AddTeam(new Team(data));
		}

		public void AddTeam(Team data)
		{
			// A known id is updated in place through ChangeData, so the stored object stays the
			// same. onAddTeam still receives the object that was passed in.
			if(TeamDic.ContainsKey(data.id.Value))
			{
				TeamDic[data.id.Value].ChangeData(data);
			}
			else
			{
				TeamDic.Add(data.id.Value,data);
			}
			
			if(onAddTeam != null)
			{
				onAddTeam(data);
			}
		}

		public void RemoveTeam(int id)
		{
			TeamDic.Remove(id);

			if(onRemoveTeam != null)
			{
				onRemoveTeam(id);
			}
		}

		public Team GetTeamData(string name)
		{
			foreach (var data in TeamDic)
			{
				if(data.Value.teamname.Value == name)
				{
					return data.Value;
				}
			}
			
			return null;
		}

		public Team GetTeamData(int id)
		{
			foreach (var data in TeamDic)
			{
				if(data.Value.id.Value == id)
				{
					return data.Value;
				}
			}
			
			return null;
		}

		public long GetAddTeamCost()
		{
			long[] costarr = { 0,0,18000,36000,90000,270000,945000,3780000,17010000,85050000,510300000};
			// The price index is Count+1. With two teams the price is costarr[3] = 36000, and from
			// nine teams on it stays at the last entry.
			if(TeamDic.Count+1 >= costarr.Length)
				return costarr[costarr.Length-1];

			return costarr[TeamDic.Count+1];
		}
	}
}
