/*
 * Treasure tab that loads the season list from the network whenever the tab is enabled. It stores
 * the seasons in a dictionary keyed by id and in a sorted id list, then loads the active season's
 * bids. Prev and next move through the sorted list. Each season response updates its dictionary
 * entry and the current position, then passes the entry to the season view for display.
 */
using Log_ProtoBuf_Data;
using System;
using System.Collections.Generic;
using UnityEngine;

public class TreasureManager : TabManager
{
	public TreasureSeasonView seasonView;

	public TreasureSelectView selectView;

	private int curIndex;

	public GameObject prevBtn;

	public GameObject nextBtn;

	private List<int> seasonIDList = new List<int>();

	private Dictionary<int, SeasonInfo> dicSeason = new Dictionary<int, SeasonInfo>();

	private void Awake()
	{
		Initialize();
	}

	public override void Initialize()
	{
		base.Initialize();
	}

	public override void OnTabEnabled()
	{
		Request_SeasonList();
		base.OnTabEnabled();
	}

	public override void OnTabDisabled()
	{
		base.OnTabDisabled();
	}

	public void OnClickPrevSeason()
	{
		// Moving is blocked at either end of the list. For example, with 3 seasons and curIndex 2,
		// next does nothing.
		if (curIndex - 1 < 0)
		{
			return;
		}
		Request_SesonInfo(curIndex - 1);
	}

	public void OnClickNextSeason()
	{
		if (curIndex + 1 > seasonIDList.Count - 1)
		{
			return;
		}
		Request_SesonInfo(curIndex + 1);
	}

	public void Request_SeasonList()
	{
		LogNetworkController.instance.GetSeasonList(Response_SeasonList);
	}

	private void Response_SeasonList(ArtifactSeasonList data)
	{
		// A nonzero result code means failure, and the current seasons are kept unchanged.
		if (data.response.result != 0)
		{
			return;
		}
		dicSeason = new Dictionary<int, SeasonInfo>();
		int num = 0;
		seasonIDList.Clear();
		foreach (ArtifactSeason season in data.seasons)
		{
			seasonIDList.Add(season.id);
			SeasonInfo seasonInfo = new SeasonInfo();
			seasonInfo.season = season.id;
			seasonInfo.seasonName = season.name;
			seasonInfo.seasonDesc = season.description;
			seasonInfo.isActive = season.active;
			dicSeason.Add(season.id, seasonInfo);
			// If more than one season is marked active, the last one in server order is the one
			// loaded.
			if (seasonInfo.isActive)
			{
				num = season.id;
			}
		}
		seasonIDList.Sort();
		// Request_SesonInfo takes a list position, so the active season's id is looked up in the list.
		Request_SesonInfo(seasonIDList.IndexOf(num));
	}

	/// <summary>
	/// The id parameter is a position in the sorted id list, not a season id. Any open select view
	/// is closed before the new season loads.
	/// </summary>
	public void Request_SesonInfo(int id)
	{
		if (selectView.isOpen)
		{
			selectView.Request_Close();
		}
		LogNetworkController.instance.GetSeason(seasonIDList[id], Response_SeasonInfo, true);
	}

	public void Response_SeasonInfo(ArtifactBidList data)
	{
		// A failed response, or a response for a season not in the dictionary, is ignored.
		// curIndex therefore moves only when a season actually loads, and prev and next work from
		// the last season shown.
		if (data.response.result == 0 && dicSeason.ContainsKey(data.id))
		{
			dicSeason[data.id].isActive = data.isActive;
			dicSeason[data.id].season = data.id;
			dicSeason[data.id].arifactList = data.artifacts;
			curIndex = seasonIDList.IndexOf(data.id);
			seasonView.SetSeasonData(dicSeason[data.id]);
		}
	}
}
