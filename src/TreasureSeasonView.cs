/*
 * Shows one season's name, description and treasure slots. Each artifact fills a matching pair
 * from the two slot lists by index, and unused pairs are hidden and blanked. Only one treasure
 * item can be selected at a time, with the clicked item toggled and all the others deselected.
 */
using Log_ProtoBuf_Data;
using System;
using System.Collections.Generic;
using UnityEngine;

public class TreasureSeasonView : MonoBehaviour
{
	public UITable treasureTable;

	public UILabel lblSeasonName;

	public UILabel lblSeasonDesc;

	public TreasureSelectView tsv;

	private SeasonInfo curSeasoninfo;

	public List<SeasonTreasure> seasonTreasureList = new List<SeasonTreasure>();

	public List<TreasureItem> treasureItemList = new List<TreasureItem>();

	public void OnClickPrevSeason()
	{
		// Only closes an open select view and clears the selections. It does not change the
		// season.
		if (tsv.isOpen)
		{
			tsv.Request_Close();
			DeselectAll();
		}
	}

	public void SetSeasonData(SeasonInfo si)
	{
		curSeasoninfo = si;
		lblSeasonName.text = si.seasonName;
		lblSeasonDesc.text = si.seasonDesc;
		SetTreasureData();
	}

	private void SetTreasureData()
	{
		// Slot i in seasonTreasureList is paired with item i in treasureItemList, so the item list
		// needs at least as many entries as the treasure list.
		for (int i = 0; i < seasonTreasureList.Count; i++)
		{
			if (i < curSeasoninfo.arifactList.Count)
			{
				artifactTable.Row artifactInfo = Singleton<CSVDataManager>.instance.GetArtifactInfo(curSeasoninfo.arifactList[i].id);
				seasonTreasureList[i].Enable();
				seasonTreasureList[i].gameObject.SetActive(true);
				seasonTreasureList[i].SetTreasure(artifactInfo.icon);
				treasureItemList[i].SetTreasure(curSeasoninfo.arifactList[i], artifactInfo);
			}
			else
			{
				seasonTreasureList[i].Disable();
				seasonTreasureList[i].gameObject.SetActive(false);
				treasureItemList[i].Blank();
			}
		}
		// The table repositions because slots may have been turned on or off.
		treasureTable.repositionNow = true;
	}

	public void ControlItem(int index)
	{
		// The clicked item is toggled and every other item is deselected, which keeps at most one
		// selected.
		for (int i = 0; i < treasureItemList.Count; i++)
		{
			if (i == index)
			{
				treasureItemList[i].Toggle();
			}
			else
			{
				treasureItemList[i].Deselect();
			}
		}
	}

	public void DeselectAll()
	{
		foreach (TreasureItem treasureItem in treasureItemList)
		{
			treasureItem.Deselect();
		}
	}
}
