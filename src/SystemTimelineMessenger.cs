/*
 * Builds timeline entries for recruit, trade and ship-build results and hands each one to
 * timelineManager. Each public Request method starts a coroutine that repeatedly waits one second
 * and looks up the hero or ship by id. Once the lookup returns non-null, it fills a TimelineData
 * from a CSV timeline row and localized texts, adds it and stops.
 */
using UnityEngine;
using System.Collections;

public class SystemTimelineMessenger : Singleton<SystemTimelineMessenger> {

	public TimeLineManager timelineManager;

	public void Request_GenerateRecruitEvent(int hero_id, int recruit_id)
	{
		StartCoroutine(GenerateRecruitEvent(hero_id, recruit_id));
	}

	public void Request_GenerateTradeEvent(int hero_id)
	{
		StartCoroutine(GenerateTradeEvent(hero_id));
	}

	public void Request_GenerateShipbuildEvent(int ship_id)
	{
		StartCoroutine(GenerateShipbuildEvent(ship_id));
	}

	IEnumerator GenerateRecruitEvent(int hero_id, int recruit_id)
	{
		// The first lookup happens only after the first wait, and the loop keeps running for as
		// long as the lookup returns null.
		while(true)
		{
			yield return new WaitForSeconds(1.0f);

			TheLogData.Hero hero = Singleton<TheLog_DataManager>.instance.GetHeroData(hero_id);
			if (hero != null)
			{
				TheLogData.TimelineData data = new TheLogData.TimelineData();
				
				text_timelineTable.Row timelinerow = Singleton<CSVDataManager>.instance.GetTimelineText("TLM_Recruit");

				data.sender = "recruit";
				data.tier = hero.tier.Value;
				data.character_parts = hero.character_parts;

				data.name = Singleton<LocalizeSystem>.instance.GetSystemText("Recruit_Result");

				string teamname = string.Empty;
				// Recruit ids share texts in pairs, so 2 and 3 both read Recruit_23, while 8 and 9
				// each have their own. Any other id logs a message and leaves teamname empty.
				switch(recruit_id)
				{
					case 0:
					case 1:
						teamname = Singleton<LocalizeSystem>.instance.GetSystemText("Recruit_01");
						break;
					case 2:
					case 3:
						teamname = Singleton<LocalizeSystem>.instance.GetSystemText("Recruit_23");
						break;
					case 4:
					case 5:
						teamname = Singleton<LocalizeSystem>.instance.GetSystemText("Recruit_45");
						break;
					case 6:
					case 7:
						teamname = Singleton<LocalizeSystem>.instance.GetSystemText("Recruit_67");
						break;
					case 8:
						teamname = Singleton<LocalizeSystem>.instance.GetSystemText("Recruit_8");
						break;
					case 9:
						teamname = Singleton<LocalizeSystem>.instance.GetSystemText("Recruit_9");
						break;
					default:
						Debug.Log("recruit error - invailid recruit id");
						break;
				}

				data.teamname = teamname;

				string fullname = hero.subname.Value + " " + hero.name.Value;
				string strTier = string.Empty;
				// One star per tier, so tier 3 gives three stars.
				for(int i = 0; i < hero.tier.Value; ++i)
				{
					strTier += "★";
				}
				
				// The row's description is a format string: {0} full name, {1} stars, {2} left
				// empty, {3} level, and {4} to {6} the bp, tp and ep values with group separators,
				// e.g. 12345 as 12,345 under a culture using commas.
				data.desc = string.Format(timelinerow.description, fullname, strTier, string.Empty, hero.level.Value, hero.bp.Value.ToString("n0"), hero.tp.Value.ToString("n0"), hero.ep.Value.ToString("n0"));
				data.tag = timelinerow.summary;
				data.datetime = System.DateTime.Now.ToString();
				data.infoImage = string.Empty;
				data.itemImage = string.Empty;
				
				timelineManager.AddTimeLineDatas(data);
				
				// Leaving the loop here means one request adds exactly one entry.
				break;
			}
		}
	}

	IEnumerator GenerateTradeEvent(int hero_id)
	{
		while(true)
		{
			yield return new WaitForSeconds(1.0f);
			
			TheLogData.Hero hero = Singleton<TheLog_DataManager>.instance.GetHeroData(hero_id);
			if (hero != null)
			{
				TheLogData.TimelineData data = new TheLogData.TimelineData();
				
				text_timelineTable.Row timelinerow = Singleton<CSVDataManager>.instance.GetTimelineText("TLM_Trade");

				data.sender = "trade";
				data.tier = hero.tier.Value;
				data.character_parts = hero.character_parts;

				data.name = Singleton<LocalizeSystem>.instance.GetSystemText("Trade_Result");
				// The team name is the row's from value with @ in front, wrapped in the bracketed
				// markup pair.
				data.teamname = string.Format("[23FD3FFF]@{0}[-]", timelinerow.from);

				string fullname = hero.subname.Value + " " + hero.name.Value;
				string strTier = string.Empty;
				for(int i = 0; i < hero.tier.Value; ++i)
				{
					strTier += "★";
				}
				
				data.desc = string.Format(timelinerow.description, fullname, strTier, string.Empty, hero.level.Value, hero.bp.Value.ToString("n0"), hero.tp.Value.ToString("n0"), hero.ep.Value.ToString("n0"));
				data.tag = timelinerow.summary;
				data.datetime = System.DateTime.Now.ToString();
				data.infoImage = string.Empty;
				data.itemImage = string.Empty;
				
				timelineManager.AddTimeLineDatas(data);
				
				break;
			}
		}
	}

	IEnumerator GenerateShipbuildEvent(int ship_id)
	{
		while(true)
		{
			yield return new WaitForSeconds(1.0f);
			
			// Ships come from Data_Ship instead of GetHeroData, with the same one-second polling.
			TheLogData.Ship ship = Singleton<TheLog_DataManager>.instance.Data_Ship.GetShip(ship_id);
			if (ship != null)
			{
				TheLogData.TimelineData data = new TheLogData.TimelineData();
				
				text_timelineTable.Row timelinerow = Singleton<CSVDataManager>.instance.GetTimelineText("TLM_ShipBuild");
				// The row's sender id selects the NPC whose sender and from values become the
				// entry's name and team name.
				npcTable.Row npc = Singleton<CSVDataManager>.instance.GetNPCInfo(timelinerow.sender);

				data.sender = "shipbuild";
				int shipTier = 0;
				// Ranks e to a map to tiers 1 to 5 (ShipList holds them in uppercase). Any other
				// rank leaves the tier at 0.
				switch(ship.rank.ToLower())
				{
					case "e":
						shipTier = 1;
						break;
					case "d":
						shipTier = 2;
						break;
					case "c":
						shipTier = 3;
						break;
					case "b":
						shipTier = 4;
						break;
					case "a":
						shipTier = 5;
						break;
				}
				data.tier = shipTier;
				data.npcid = timelinerow.sender;

				data.name = npc.sender;
				data.teamname = string.Format("[6C98FFFF]@{0}[-]", npc.from);

				shipTable.Row shipinfo = Singleton<CSVDataManager>.instance.GetShipInfo(ship.dataid);
				
				string strTier = string.Empty;
				// The stars count ship.tier, not the rank-derived shipTier stored in data.tier.
				for(int i = 0; i < ship.tier; ++i)
				{
					strTier += "★";
				}

				// A speed of 135 gives 2 minutes and 15 seconds, which fill the localized
				// Ship_Speed_MinSec format.
				int min = ship.speed / 60;
				int sec = ship.speed % 60;
				string speed = string.Format(Singleton<LocalizeSystem>.instance.GetSystemText("Ship_Speed_MinSec"), min.ToString(), sec.ToString());
				// This description takes eleven arguments: name, stars, uppercase rank, bp, tp,
				// ep, max durability, speed text and the three ldg values.
				data.desc = string.Format(timelinerow.description, shipinfo.name, strTier, ship.rank.ToUpper(), ship.bp.ToString("n0"), ship.tp.ToString("n0"), ship.ep.ToString("n0"),ship.maxDurability.ToString("n0"), speed, ship.ldgGold.ToString("n0"), ship.ldgItem.ToString("n0"), ship.ldgTrade.ToString("n0"));
				data.tag = timelinerow.summary;
				data.datetime = System.DateTime.Now.ToString();
				data.infoImage = string.Empty;
				data.itemImage = string.Empty;
				
				timelineManager.AddTimeLineDatas(data);
				
				break;
			}
		}
	}
}
