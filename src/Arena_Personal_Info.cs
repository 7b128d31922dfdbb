/*
 * Fills the personal arena panel from two server requests: one for the player's arena record and
 * one for the current season, each handled by its own callback. Each callback stores its response
 * and then calls CheckReward. CheckReward can only show the reward button once both responses are
 * stored, so the order in which they arrive does not matter. While tickets are below the cap, a
 * coroutine counts down to the next ticket and re-requests both responses when it runs out.
 * Claiming the reward opens the reward panel on success and refreshes inventory, player data and
 * both arena responses.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Log_ProtoBuf_Data;
using System;

public class Arena_Personal_Info : MonoBehaviour 
{
	public UISprite spr_tier;
	public UILabel lbl_tier;
	public UILabel lbl_rank;
	public UILabel lbl_score;
	public UILabel lbl_winrate;
	public UILabel lbl_seasontimer;
	public UISlider slider_seasontimer;
	
	public UILabel lbl_ticketqty;
	public UILabel lbl_ticketsupplytimer;
	
	public PvpInfo curInfoData;
	public PvpSeason curSeasonData;
	
	public Arena_Pesonal_SeasonReward panel_reward;
	public UIButton btn_getreward;
	
	private Coroutine coroutine_tickettimer;
	/// <summary>
	/// Only sends the two requests; nothing on screen changes until their callbacks run.
	/// </summary>
	public void SettingData()
	{
		LogNetworkController.instance.GetArenaInfo(Response_ArenaInfo);
		LogNetworkController.instance.GetArenaSeason(Response_Seasoninfo);
	}
	void Response_ArenaInfo(PvpInfo data)
	{
		// A nonzero result leaves every label and the stored data as they were.
		if(data.response.result==0)
		{
			curInfoData = data;
			arena_tierinfoTable.Row tierinfo = Singleton<CSVDataManager>.instance.GetArenaTierInfo(data.tier);
			if(tierinfo==null)
			{
				lbl_tier.text = string.Empty;
				spr_tier.spriteName = string.Empty;
			}
			else
			{
				lbl_tier.text = tierinfo.name;
				spr_tier.spriteName = tierinfo.icon;
			}
			lbl_rank.text = string.Format(Singleton<LocalizeSystem>.instance.GetSystemText("Text_Arena_Lobby_Record_Rank"),data.rank);
			lbl_score.text = data.score.ToString("N0")+"pts";
			// Example: 3 wins in 4 battles gives 0.75, which the "P" format shows as a percentage.
			lbl_winrate.text = ((float)data.cntWin/(float)data.cntBattle).ToString("P");
			// The ticket cap of 5 is written both here and in the check below.
			lbl_ticketqty.text = string.Format("{0}/5",data.ticket);
			if(data.ticket>=5)
			{
				lbl_ticketsupplytimer.text = "Max";
			}
			else
			{
				// The next ticket is due one hour after the last one, and ts is the time left
				// until then; it is negative once that hour has passed.
				DateTime nextTimestamp = QualalinLibrary.JavaToCSharpUTC(data.lastTicketTime);
				nextTimestamp = nextTimestamp.AddHours(1d);
				TimeSpan ts = new TimeSpan(nextTimestamp.Ticks-DateTime.UtcNow.Ticks);
				// Stops any running countdown so that repeated responses never leave two timers
				// writing the label.
				if(coroutine_tickettimer!=null)
				{
					StopCoroutine(coroutine_tickettimer);
				}
				// Coroutines cannot start on an inactive object, so the countdown only starts
				// while the panel is shown.
				if(gameObject.activeInHierarchy)
				{
					coroutine_tickettimer = StartCoroutine(TicketTimer(ts));
				}
			}
			CheckReward();
		}
	}
	/// <summary>
	/// Takes one second off before each display and then waits a second. It shows only minutes and
	/// seconds, unpadded: 65 seconds left first shows "1:4". When both parts reach zero or below,
	/// it reloads both responses, and their callback starts a new countdown if the tickets are
	/// still below the cap.
	/// </summary>
	IEnumerator TicketTimer(TimeSpan ts)
	{
		while(true)
		{
			ts = ts.Add(new TimeSpan(0,0,-1));
			lbl_ticketsupplytimer.text = string.Format("{0}:{1}",ts.Minutes,ts.Seconds);
			if(ts.Minutes<=0 && ts.Seconds<=0)
			{
				SettingData();
				yield break;
			}
			yield return new WaitForSeconds(1f);
		}
	}
	void Respnse_SeasonReward(PvpReward data)
	{
		if(data.response.result==0)
		{
			panel_reward.gameObject.SetActive(true);
			panel_reward.Setting(data);
			Singleton<TheLog_DataManager>.instance.Request_GetInventory(false, null);
			Singleton<TheLog_DataManager>.instance.Request_GetUserPlayerData(false, null);
			LogNetworkController.instance.GetArenaInfo(Response_ArenaInfo);
			LogNetworkController.instance.GetArenaSeason(Response_Seasoninfo);
		}
	}
	void Response_Seasoninfo(PvpSeason data)
	{
		if(data.response.result==0)
		{
			curSeasonData = data;
			DateTime endDatetime = QualalinLibrary.JavaToCSharpUTC(data.end);
			// Time left until the season ends, used for the days, hours and minutes in the label.
			TimeSpan sourceTs = new TimeSpan(endDatetime.Ticks-DateTime.UtcNow.Ticks);
			DateTime startDatetime = QualalinLibrary.JavaToCSharpUTC(data.start);
			long longseasontimer = endDatetime.Ticks-startDatetime.Ticks;
			long longcurseasontimer = DateTime.UtcNow.Ticks-startDatetime.Ticks;
			// The slider holds the fraction of the season still remaining: 1 at the start and 0 at
			// the end. Example: a 10-day season that is 4 days in gives 1 - 0.4 = 0.6.
			slider_seasontimer.value = 1f - ((float)longcurseasontimer/(float)longseasontimer);
			
			if(slider_seasontimer.value>0)
			{
				lbl_seasontimer.text = string.Format(Singleton<LocalizeSystem>.instance.GetSystemText("Text_Arena_Lobby_Record_Timer"),sourceTs.Days,sourceTs.Hours,sourceTs.Minutes);
			}
			else
			{
				lbl_seasontimer.text = Singleton<LocalizeSystem>.instance.GetSystemText("Text_Arena_Lobby_Record_SeasonOff");
			}
			CheckReward();
		}
	}
	
	/// <summary>
	/// Hides the button first. It is shown again only when both responses are stored and the reward
	/// is not yet taken. On top of that, the record must belong to a different season than the
	/// current one, or the current season's time must have run out.
	/// </summary>
	void CheckReward()
	{
		btn_getreward.gameObject.SetActive(false);
		if(curSeasonData==null || curInfoData==null)
		{
			return;
		}
		if(curInfoData.isRewardGet==false)
		{
			if(curInfoData.season!=curSeasonData.season)
			{
				btn_getreward.gameObject.SetActive(true);
			}
			else if(slider_seasontimer.value<=0)
			{
				btn_getreward.gameObject.SetActive(true);
			}
		}
	}
	
	/// <summary>
	/// The server's answer is handled by Respnse_SeasonReward, which refreshes everything on
	/// success.
	/// </summary>
	public void OnClick_GetReward()
	{
		LogNetworkController.instance.GetArenaSeasonReward(Respnse_SeasonReward);
	}
}
