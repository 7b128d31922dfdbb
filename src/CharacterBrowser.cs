using UnityEngine;
using System.Collections.Generic;
using TheLogData;

/// <summary>
/// Stands the heroes of one team type on the team screen's background, one figure per slot. With
/// more heroes than slots a random few are shown, as the ship browser does with its docks.
/// </summary>
public class CharacterBrowser : MonoBehaviour
{
	public List<Character> characterList = new List<Character>();

	private List<int> heroIdList = new List<int>();

	private HeroTeam_Type curType = HeroTeam_Type.Type_None;
	private TeamList watchedList;

	/// <summary>
	/// Set by a request and cleared by the deploy, so several requests in one frame (or team data
	/// arriving team by team) deploy once.
	/// </summary>
	private bool isRequested = false;

	/// <summary>
	/// The state is TeamManager.STATE as an int; BATTLE, TRADE and EXPLORE share their values with
	/// the team types. The deploy runs at the end of the frame, and again whenever teams of that
	/// type are added or removed, since the team list is usually still on its way from the
	/// server.
	/// </summary>
	public void RequestDeployCharacters(int state)
	{
		curType = (HeroTeam_Type)state;
		WatchTeamList(GetTeamList(curType));
		isRequested = true;
	}

	/// <summary>
	/// Redraws the figures for the last requested team type at once.
	/// </summary>
	public void DeployCharacters()
	{
		isRequested = false;

		heroIdList.Clear();

		TeamList teams = GetTeamList(curType);
		if (teams != null)
		{
			foreach (Team team in teams.TeamDic.Values)
			{
				for (int i = 0; i < team.heroID_Array.Length; ++i)
				{
					int id = team.heroID_Array[i].Value;
					if (id != -1 && Singleton<TheLog_DataManager>.instance.GetHeroData(id) != null)
					{
						heroIdList.Add(id);
					}
				}
			}
		}

		if (heroIdList.Count > characterList.Count)
		{
			QualalinLibrary.ShuffleList<int>(heroIdList);
		}

		for (int i = 0; i < characterList.Count; ++i)
		{
			if (characterList[i] == null)
				continue;

			if (i < heroIdList.Count)
			{
				Hero hero = Singleton<TheLog_DataManager>.instance.GetHeroData(heroIdList[i]);
				characterList[i].SetCharacterImage(hero.character_parts, hero.tier.Value, hero.enhance.Value);
				characterList[i].SetGrayScale(hero.deadAt.Value != 0);
				characterList[i].ResetBottomPivot();
				characterList[i].ResetHorizontalPivot();
			}
			else
			{
				characterList[i].ClearImage();
			}
		}
	}

	void LateUpdate()
	{
		if (isRequested)
		{
			DeployCharacters();
		}
	}

	void OnDestroy()
	{
		WatchTeamList(null);
	}

	private void WatchTeamList(TeamList list)
	{
		if (watchedList == list)
			return;

		if (watchedList != null)
		{
			watchedList.onAddTeam -= OnAddTeam;
			watchedList.onRemoveTeam -= OnRemoveTeam;
		}

		watchedList = list;

		if (watchedList != null)
		{
			watchedList.onAddTeam += OnAddTeam;
			watchedList.onRemoveTeam += OnRemoveTeam;
		}
	}

	private void OnAddTeam(Team data)
	{
		isRequested = true;
	}

	private void OnRemoveTeam(int id)
	{
		isRequested = true;
	}

	private TeamList GetTeamList(HeroTeam_Type type)
	{
		switch (type)
		{
			case HeroTeam_Type.Type_Battle:
				return Singleton<TheLog_DataManager>.instance.Data_TeamBattle;
			case HeroTeam_Type.Type_Trade:
				return Singleton<TheLog_DataManager>.instance.Data_TeamTrade;
			case HeroTeam_Type.Type_Explore:
				return Singleton<TheLog_DataManager>.instance.Data_TeamExplore;
		}
		return null;
	}
}
