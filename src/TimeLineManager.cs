/*
 * Drives the timeline tab: it turns server events into TimelineData entries in the shared local
 * timeline list, refreshes that list by hand or on a timer, and reports accumulated gold, items,
 * artifacts and sailed-back team ids to the server. Server events flow through GenTimelineData
 * into the Gen_* builders, then AddTimeLineDatas appends each entry, redraws the list view and
 * recounts unprocessed entries for the notifier. AddTimelineResult batches values and sends them
 * two seconds after the last addition, and the success callbacks re-request player, inventory,
 * ship, team and hero data. OnTabEnabled must run before the methods that read curLocalData, and
 * local saving on pause or quit only happens after LocalTimelineInit.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using UnityEngine;

using Log_ProtoBuf_Data;
using TheLogData;
using Event = Log_ProtoBuf_Data.Event;

public class TimeLineManager : TabManager
{
	public TimeLine_ListManager TLLM_Local;
	/// <summary>
	/// Points at the data manager's timeline list once OnTabEnabled runs; the row-building methods
	/// guard against null, but UpdateTimeLineNotifier, LocalTLDatasProceed and AddTimeLineDatas do
	/// not.
	/// </summary>
	public TimelineDataList curLocalData;
	
	/// <summary>
	/// Three sibling panels under the ChildTweenPos container; each tab click shows one at once and
	/// hides the other two only when the slide finishes.
	/// </summary>
	public GameObject TimeLine_Local;
	public GameObject TimeLine_HotIssue;
	public GameObject TimeLine_World;

	public AdventureMode adventureMode;
	public AdventureManager adventureManager;

	/// <summary>
	/// Pending TimelineResultLoop; each AddTimelineResult stops and restarts it, so the send waits
	/// two seconds after the latest addition.
	/// </summary>
	private Coroutine ResultLoop;

	/// <summary>
	/// Batch being filled for the next send; replaced by a fresh instance once sent, or when
	/// UpdateTimeLineNotifier cancels the batch.
	/// </summary>
	public TimelineResult timelineResult = new TimelineResult();
	
	public int state = 1;	// 1 - local, 2 - world, 3 - hot issue
	/// <summary>
	/// Set at construction, so the first CheckRefreshTimeline call only sends a request if it comes
	/// more than ten seconds later.
	/// </summary>
	public DateTime lastAutoRefrshTime = DateTime.UtcNow;

    /// <summary>
    /// Becomes true in LocalTimelineInit and gates the saves in OnApplicationQuit and
    /// OnApplicationPause.
    /// </summary>
    private bool isInit = false;

	/// <summary>
	/// Five arrow marks indexed by the enemyCond and ownerCond values parsed from a PvP delivery
	/// description; those values must lie in 0 to 4.
	/// </summary>
	readonly string[] CondMark = new string[] {
		"[2175FFFF][b]↓[/b][-]",
		"[2175FFFF][b]↘[/b][-]",
		"[08FF00FF][b]→[/b][-]",
		"[FF0000FF][b]↗[/b][-]",
		"[FF0000FF][b]↑[/b][-]"
	};

	/// <summary>
	/// Merges one reward into the pending batch and restarts the send timer, so calls in quick
	/// succession go out as one request: gold 100 and then 50 within two seconds send gold 150.
	/// Quantities for an item id already in the batch are summed.
	/// </summary>
	public void AddTimelineResult(long gold, int item, int itemqty, int artifact, int grade, int sailbackid)
	{
		if( ResultLoop != null )
			StopCoroutine(ResultLoop);

		// Marks the batch as a partial report; UpdateTimeLineNotifier sends its own request with
		// getAll set.
		timelineResult.getAll = false;

		timelineResult.goods.gold += gold;
		if (item > 0)
		{
			if (timelineResult.goods.items.ContainsKey(item))
				timelineResult.goods.items[item] += itemqty;
			else
				timelineResult.goods.items.Add(item, itemqty);
		}

		if (artifact > 0)
		{
			timelineResult.goods.artifacts.Add(artifact, grade);
		}

		if (sailbackid != 0)
		{
			timelineResult.sailedBackTeams.Add(sailbackid);
		}

		// The timer restarts only when the batch holds something, so a call with zero gold and
		// nothing else into an empty batch schedules no send.
		if (timelineResult.goods.gold > 0 
		 || timelineResult.goods.items.Count > 0
		 || timelineResult.goods.artifacts.Count > 0
		 || timelineResult.sailedBackTeams.Count > 0 )
		{
			ResultLoop = StartCoroutine(TimelineResultLoop());
		}
	}

	private IEnumerator TimelineResultLoop()
	{
		// Reached only if no further AddTimelineResult call stops this coroutine within two
		// seconds.
		yield return new WaitForSeconds(2f);

		// Persists the local timeline list before the report goes out.
		Singleton<TheLog_DataManager>.instance.Data_Timeline.SaveTimelineDatas("lsdata?tag=timeline&encrypt=true&password=TIMELINE_SAVE_PASSWORD");
		LogNetworkController.instance.Timeline_Result(timelineResult, Response_TimelineResult);
		// The sent object stays with the request while later additions start a new batch.
		timelineResult = new TimelineResult();
	}

	/// <summary>
	/// Handles both the batched reports and the getAll report sent by UpdateTimeLineNotifier.
	/// </summary>
	void Response_TimelineResult(TimelineResult data)
	{
		if( data.response.result == LogResult.SUCCESS )
		{
			Singleton<TheLog_DataManager>.instance.Request_GetUserPlayerData();
			Singleton<TheLog_DataManager>.instance.Request_GetInventory();
			Singleton<TheLog_DataManager>.instance.Request_GetShipList();

			// For each sailed-back team, the hero ids in its occupied slots are requested (slots
			// holding -1 are skipped) so the local hero list is updated; an unknown team still
			// sends a request with an empty list.
			if( data.sailedBackTeams.Count > 0 )
			{
				Singleton<TheLog_DataManager>.instance.Request_GetTeamList(false);

				foreach( int id in data.sailedBackTeams )
				{
					Team team = Singleton<TheLog_DataManager>.instance.GetTeamData(id);
					List<int> sendList = new List<int>();
					if( team != null )
					{
						for( int i = 0; i < team.heroID_Array.Length; i++ )
						{
							if( team.heroID_Array[i].Value != -1 )
							{
								sendList.Add(team.heroID_Array[i].Value);
							}
						}
					}
					LogNetworkController.instance.GetHero(sendList, Result_GetHero);
				}
			}
		}
	}

	/// <summary>
	/// Adds each returned hero to the local hero list; a failed response is ignored.
	/// </summary>
	void Result_GetHero(UserHeroList data)
	{
		if( data.response.result == LogResult.SUCCESS )
		{
			for( int i = 0; i < data.heroes.Count; i++ )
			{
				Singleton<TheLog_DataManager>.instance.Data_HeroList.AddHero(data.heroes[i]);
			}
		}
	}

	public void OnClick_Local()
	{
		// The target panel is shown before the slide so it is visible while moving; the others are
		// hidden in LocalMoveFinished.
		TimeLine_Local.SetActive(true);
		state = 1;

		// Starting from the current position lets an interrupted slide continue from where it is
		// instead of jumping.
		ChildTweenPos.from = ChildTweenPos.transform.localPosition;
		ChildTweenPos.to = new Vector3(0f, 0f, 0f);
		ChildTweenPos.ResetToBeginning();
		// Clearing drops the finish handler of an earlier tab click, which would otherwise hide
		// the panel just selected.
		ChildTweenPos.onFinished.Clear();
		ChildTweenPos.onFinished.Add(new EventDelegate(LocalMoveFinished));
		ChildTweenPos.PlayForward();

        Singleton<FloatingActionButton>.instance.UpdateDistrict((int)REPORT_DISTRICT.TIMELINE);
	}

	void LocalMoveFinished()
	{
		TimeLine_World.SetActive(false);
		TimeLine_HotIssue.SetActive(false);

		// state is set here as well as in OnClick_Local; a later click in between has already
		// replaced this handler through Clear.
		state = 1;
	}

    /// <summary>
    /// Tween on the container of the three panels; each click handler reuses it with a new target
    /// and finish callback.
    /// </summary>
    public TweenPosition ChildTweenPos;
	public void OnClick_HotIssue()
	{
		TimeLine_HotIssue.SetActive(true);
		state = 3;

		ChildTweenPos.from = ChildTweenPos.transform.localPosition;
		// Target x of -1440 for the hot-issue panel; the local panel uses 0 and the world panel
		// -720.
		ChildTweenPos.to = new Vector3(-1440f, 0f, 0f);
		ChildTweenPos.ResetToBeginning();
		ChildTweenPos.onFinished.Clear();
		ChildTweenPos.onFinished.Add(new EventDelegate(HouIssueMoveFinished));
		ChildTweenPos.PlayForward();

        Singleton<FloatingActionButton>.instance.UpdateDistrict((int)REPORT_DISTRICT.INFO);
	}

	/// <summary>
	/// Hot-issue counterpart of LocalMoveFinished: hides the local and world panels.
	/// </summary>
	void HouIssueMoveFinished()
	{
		TimeLine_Local.SetActive(false);
		TimeLine_World.SetActive(false);

		state = 3;
	}

	public void OnClick_World()
	{
		TimeLine_World.SetActive(true);
		state = 2;

		ChildTweenPos.from = ChildTweenPos.transform.localPosition;
		ChildTweenPos.to = new Vector3(-720f, 0f, 0f);
		ChildTweenPos.ResetToBeginning();
		ChildTweenPos.onFinished.Clear();
		ChildTweenPos.onFinished.Add(new EventDelegate(WorldMoveFinished));
		ChildTweenPos.PlayForward();

        Singleton<FloatingActionButton>.instance.UpdateDistrict((int)REPORT_DISTRICT.NOTICE);
	}

	/// <summary>
	/// World counterpart of LocalMoveFinished: hides the local and hot-issue panels.
	/// </summary>
	void WorldMoveFinished()
	{
		TimeLine_Local.SetActive(false);
		TimeLine_HotIssue.SetActive(false);

		state = 2;
	}

    #region Override_TabManager
    public override void Initialize()
    {
        base.Initialize();
    }

    public override void OnTabEnabled()
    {
        base.OnTabEnabled();

        // Bound here, before UpdateTimeLineNotifier reads it, so the notifier count reflects the
        // data manager's current list.
        curLocalData = Singleton<TheLog_DataManager>.instance.Data_Timeline;

        Singleton<TimeLine_Notify>.instance.IsShowLabel(true);
        UpdateTimeLineNotifier();
    }

    public override void OnTabDisabled()
    {
        base.OnTabDisabled();

        // The notifier label is hidden while the tab is inactive and shown again in OnTabEnabled.
        Singleton<TimeLine_Notify>.instance.IsShowLabel(false);
    }
    #endregion

    /// <summary>
    /// Runs Initialize when the component loads, before any tab enabling.
    /// </summary>
    void Awake()
    {
        Initialize();
    }

    /// <summary>
    /// Counts entries whose isProceed is false and shows that count in the notifier; three entries
    /// with one unprocessed show 1.
    /// </summary>
    public void UpdateTimeLineNotifier()
	{
        int nonproceedEvil = 0;
		for( int i = 0; i < curLocalData.dataList.Count; i++ )
		{
			if( !curLocalData.dataList[i].isProceed )
			{
                nonproceedEvil += 1;
			}
		}
        Singleton<TimeLine_Notify>.instance.Refresh(nonproceedEvil);

        // With nothing left unprocessed, any pending batch is cancelled and its contents dropped,
        // both counters are zeroed, and one report with getAll set is sent instead.
        if (nonproceedEvil == 0)
        {
            if (ResultLoop != null)
            {
                StopCoroutine(ResultLoop);
                ResultLoop = null;
                timelineResult = new TimelineResult();
            }
            TimelineResult data = new TimelineResult();
            data.getAll = true;

            Singleton<TheLog_DataManager>.instance.SetNonProceedEvil(0);
            Singleton<TheLog_DataManager>.instance.SetNonProceedHonor(0);

            LogNetworkController.instance.Timeline_Result( data, Response_TimelineResult );
        }
	}

    /// <summary>
    /// Returns false only when current RP is both below its maximum and below the cost of one
    /// refresh: rp 3, rpmax 10, rpConsumption 5 give false, while rp 6 gives true. False sends
    /// doAction to the recharge or shop path.
    /// </summary>
    private bool UseRefreshPoint()
    {
        var ui = Singleton<TheLog_DataManager>.instance.Data_UserInfo;
        // 회복가능한 상황
        if (ui.rp.Value < ui.rpmax.Value && ui.rp.Value < ui.rpConsumption.Value )
            return false;

        // 회복불가능한 상황
        return true;
    }

	/// <summary>
	/// Only the Top action does anything; Down is a no-op.
	/// </summary>
	public void doAction(TimelineAction action)
	{
		switch( action )
		{
		case TimelineAction.Top:

			// No manual refresh while an adventure is running.
			if( adventureManager.isAdv )
			{
                return;
			}

            Singleton<TutorialManager>.instance.Check(TutorialManager.TutorialPosParam.TimelineDirChange);

			// A manual refresh sends value true; the automatic refresh in CheckRefreshTimeline
			// sends false.
			if( UseRefreshPoint() )
			{
			    BoolValue data = new BoolValue();
			    data.value = true;
				LogNetworkController.instance.Timeline_Refresh(data, NetworkResult_Timeline_Refresh, false);
			}
			else if( Singleton<TheLog_DataManager>.instance.Data_UserInfo.HasItem(61, 1) )
			{
                // When RP is short but the player holds at least one of item 61, a yes/no dialogue
                // asks to use it; the answer goes to ResponseRechargeRP, named below as a string,
                // so renaming that method must update methodName too.
                DialogueParameter diapara = new DialogueParameter();
                diapara.type = DIALOGUE_TYPE.YES_OR_NO;
                diapara.message = Singleton<LocalizeSystem>.instance.GetSystemText("Msg_Desc_RechargeRP"); // 리프레쉬 포인트가 부족 합니다. RP 회복제를 사용하시겠습니까?
				diapara.spriteName = "icon_negative";
                diapara.target = gameObject;
                diapara.methodName = "ResponseRechargeRP";
                PopUpDialogue.instance.AddDialogueParameter(diapara);

				// The list view is redrawn without waiting for the dialogue answer.
				TLLM_Local.NewTimeLineData();
			}
			else
			{
                // With too little RP and none of the item, the package shop opens.
                PopUpDialogue.instance.MoveToPackageShop();
				TLLM_Local.NewTimeLineData();
			}
			break;
		case TimelineAction.Down:
			break;
		}
	}

	/// <summary>
	/// Skips refreshing during an adventure and allows one automatic refresh per more than ten
	/// seconds; the timestamp is set before the request, so calls made while it is in flight are
	/// throttled too. Last refresh at 0 s: a call at 10 s does nothing, a call at 10.5 s sends.
	/// </summary>
	public void CheckRefreshTimeline()
	{
		if( adventureManager.isAdv )
			return;

		if( (DateTime.UtcNow - lastAutoRefrshTime).TotalSeconds > 10 )
		{
			lastAutoRefrshTime = DateTime.UtcNow;
			BoolValue data = new BoolValue();
			data.value = false;
			LogNetworkController.instance.Timeline_Refresh(data, NetworkResult_Timeline_RefreshAuto, false);
		}
	}

	/// <summary>
	/// Automatic-refresh callback: on success the events are appended and saved, the list redrawn,
	/// and RP and player data re-requested; a failure is ignored.
	/// </summary>
	void NetworkResult_Timeline_RefreshAuto(EventList data)
	{
		if (data.response.result == LogResult.SUCCESS)
		{
            lastAutoRefrshTime = DateTime.UtcNow;

            GenTimelineData(data.events);
			curLocalData.SaveTimelineDatas("lsdata?tag=timeline&encrypt=true&password=TIMELINE_SAVE_PASSWORD");
			
			TLLM_Local.NewTimeLineData();

			Singleton<TheLog_DataManager>.instance.Request_RPRefresh();
			Singleton<TheLog_DataManager>.instance.Request_GetUserPlayerData();
		}
    }

	/// <summary>
	/// Same as the automatic callback, except that a failure asks the adventure manager for the
	/// current adventure status.
	/// </summary>
	void NetworkResult_Timeline_Refresh(EventList data)
	{
		if (data.response.result == LogResult.SUCCESS)
		{
            lastAutoRefrshTime = DateTime.UtcNow;

            GenTimelineData(data.events);
            curLocalData.SaveTimelineDatas("lsdata?tag=timeline&encrypt=true&password=TIMELINE_SAVE_PASSWORD");
			
			TLLM_Local.NewTimeLineData();

			Singleton<TheLog_DataManager>.instance.Request_RPRefresh();
			Singleton<TheLog_DataManager>.instance.Request_GetUserPlayerData();
		}
		else
		{
			adventureManager.Request_AdventureStatus();
		}
	}

	/// <summary>
	/// Dialogue callback from doAction; flag true means the player accepted, and one recharge
	/// request is sent.
	/// </summary>
	void ResponseRechargeRP(bool flag)
	{
		if (flag)
		{
			LogNetworkController.instance.RPRecharge(NetworkResult_RPRecharge);
		}
	}

	/// <summary>
	/// Success re-requests player data and plays a sound; FULL_RP shows a notice, NON_EXIST_ITEM
	/// opens the package shop, and any other result shows a generic network error.
	/// </summary>
	void NetworkResult_RPRecharge(Log_ProtoBuf_Data.Result data)
	{
		if (data.response.result == LogResult.SUCCESS)
		{
			Singleton<TheLog_DataManager>.instance.Request_GetUserPlayerData(true);
			Singleton<SoundPool>.instance.PlayAudio(Singleton<SoundPool>.instance.snd_hero_skill_up);
		}
		else if (data.response.result == LogResult.FULL_RP)
        {
            DialogueParameter diapara = new DialogueParameter();
            diapara.type = DIALOGUE_TYPE.CONFIRM_ONLY;
			diapara.spriteName = "icon_border";
            diapara.message = Singleton<LocalizeSystem>.instance.GetSystemText("Msg_Desc_FullRP"); // 리프레쉬 포인트가 가득 차 있습니다.
            PopUpDialogue.instance.AddDialogueParameter(diapara);
        }
        else if (data.response.result == LogResult.NON_EXIST_ITEM)
        {
            PopUpDialogue.instance.MoveToPackageShop();
        }
		else
		{
            DialogueParameter diapara = new DialogueParameter();
            diapara.type = DIALOGUE_TYPE.CONFIRM_ONLY;
			diapara.spriteName = "icon_border";
            diapara.message = Singleton<LocalizeSystem>.instance.GetSystemText("Msg_Desc_NetworkProcError"); // 네트워크 처리 실패
            PopUpDialogue.instance.AddDialogueParameter(diapara);
		}
	}

	/// <summary>
	/// Looks only at the last entry, where AddTimeLineDatas appends new ones; an unbound or empty
	/// list gives false.
	/// </summary>
	public bool hasNewLocalTimeLineData()
	{
		if( curLocalData == null )
		{
			return false;
		}

		if( curLocalData.dataList.Count > 0 && curLocalData.dataList [curLocalData.dataList.Count - 1].isNewData )
		{
			return true;
		}

		return false;
	}

	/// <summary>
	/// True when another entry exists after index: with five entries, index 3 gives true and index
	/// 4 gives false, as does any negative index.
	/// </summary>
	public bool hasMoreItem(int index)
	{
		if( index < 0 )
		{
			return false;
		}

		if( curLocalData == null || curLocalData.dataList == null )
		{
			return false;
		}

		if( index >= (curLocalData.dataList.Count - 1) )
		{
			return false;
		}

		return true;
	}

	/// <summary>
	/// Fills a list row from the entry at index and clears its isNewData flag, so showing an entry
	/// marks it as seen and lets hasNewLocalTimeLineData turn false. Returns false for an index
	/// outside the list.
	/// </summary>
	public bool BuildTimeLineItem(ref TimeLine_ContentItem item, int index)
	{
		if( index < 0 )
		{
			return false;
		}

		if( curLocalData == null || curLocalData.dataList == null )
		{
			return false;
		}

		if( index >= curLocalData.dataList.Count  )
		{
			return false;
		}

		if( curLocalData.dataList.Count > 0 )
		{
			item.SetData(curLocalData.dataList [index], index);

			if( curLocalData.dataList [index].isNewData )
			{
				curLocalData.dataList [index].isNewData = false;
			}
		}

		return true;
	}

	/// <summary>
	/// Same as the overload above, for TLContent_Item rows filled through SetTimelineData.
	/// </summary>
	public bool BuildTimeLineItem(ref TLContent_Item item, int index)
	{
		if( index < 0 )
		{
			return false;
		}

		if( curLocalData == null || curLocalData.dataList == null )
		{
			return false;
		}

		if( index >= curLocalData.dataList.Count  )
		{
			return false;
		}

		if( curLocalData.dataList.Count > 0 )
		{
			item.SetTimelineData(curLocalData.dataList [index], index);

			if( curLocalData.dataList [index].isNewData )
			{
				curLocalData.dataList [index].isNewData = false;
			}
		}

		return true;
	}

	/// <summary>
	/// Calls ProceedData on every entry, recounts through UpdateTimeLineNotifier, which sends the
	/// getAll report if none is left unprocessed, and then resets the list view.
	/// </summary>
	public void LocalTLDatasProceed()
	{
		foreach( TimelineData data in curLocalData.dataList )
		{
			data.ProceedData();
		}

		UpdateTimeLineNotifier();
		LocalTimelineInit();
	}

    /// <summary>
    /// Resets the list scroll position, requests adventure status, and enables saving on pause and
    /// quit.
    /// </summary>
    public void LocalTimelineInit()
    {
        TLLM_Local.ResetPosition();
        adventureManager.Request_AdventureStatus();
        isInit = true;
    }

    public void OnFailed()
    {
        TLLM_Local.topLoading.ShowTimeLineLoading(false);
    }

    /// <summary>
    /// Stamps the entry with the current UTC ticks, replacing any earlier value, then appends it,
    /// redraws the list and updates the notifier; called once per event, so a batch of events
    /// redraws once per entry.
    /// </summary>
    public void AddTimeLineDatas(TimelineData data)
	{
		data.issuedAt = DateTime.UtcNow.Ticks;
		curLocalData.AddTimeLineData(data);
		TLLM_Local.NewTimeLineData();

		UpdateTimeLineNotifier();
	}

	/// <summary>
	/// Dispatches each event to its builder by type; types other than the four handled are skipped,
	/// and a null from the delivery builder is skipped too.
	/// </summary>
	public void GenTimelineData(List<Event> data)
	{
		foreach( Event eventdata in data )
		{
			switch( eventdata.type )
			{
			case Log_ProtoBuf_Data.EventType.CONDITION:
				AddTimeLineDatas(Gen_ConditionEvent(eventdata));
				break;
			case Log_ProtoBuf_Data.EventType.DELIVERY:
				TimelineData delivery = Gen_DeliveryEvent(eventdata);
				if( delivery != null )
					AddTimeLineDatas(delivery);
				break;
			case Log_ProtoBuf_Data.EventType.SAILBACK:
				AddTimeLineDatas(Gen_SailBackEvent(eventdata));
				break;
			case Log_ProtoBuf_Data.EventType.SUMMARY:
				AddTimeLineDatas(Gen_SummaryEvent(eventdata));
				break;
			}
		}
	}

	/// <summary>
	/// Builds a summary entry whose header comes from the team's first hero slot; if the team or
	/// that hero is unknown, name and team name stay unset, and an unknown team gives an empty team
	/// name in the text.
	/// </summary>
	TimelineData Gen_SummaryEvent(Event eventdata)
	{
		TimelineData timelineData = new TimelineData();
		timelineData.sender = "summary";

		// 이벤트 발생 팀
		Team team = Singleton<TheLog_DataManager>.instance.GetTeamData(eventdata.summary.teamId);
		if( team != null )
		{
			Hero hero = Singleton<TheLog_DataManager>.instance.GetHeroData(team.heroID_Array[0].Value);
			if( hero != null )
			{
				timelineData.teamname = "[23FD3FFF]@" + team.teamname.Value + "[-]";
				timelineData.name = hero.subname.Value + " " + hero.name.Value;
				timelineData.character_parts = hero.character_parts;
			}
		}

		// issuedAt is converted to a UTC DateTime and stored as local-time text.
		DateTime time = QualalinLibrary.JavaToCSharpUTC(eventdata.issuedAt);
		timelineData.datetime = time.ToLocalTime().ToString();

		text_timelineTable.Row t_row = Singleton<CSVDataManager>.instance.GetTimelineText("TLM_Summary");

		// Format arguments: 0 team name, 1 gold, 2 ship maxGold, 3 item count plus artifact count,
		// 4 ship maxObj; two items and one artifact give 3.
		timelineData.desc = string.Format(t_row.description, 
			team != null ? team.teamname.Value : string.Empty, 
			eventdata.summary.gold,
			eventdata.summary.ship.maxGold,
			eventdata.summary.items.Count + eventdata.summary.artifacts.Count,
			eventdata.summary.ship.maxObj
		);

		// Color tags indexed by hero tier minus one, so tiers must be 1 to 5; tier 3 picks the
		// third tag.
		string[] colorCodes = new string[]
		{
			"[807E83FF]",
			"[89F85EFF]",
			"[68F2FFFF]",
			"[A882F9FF]",
			"[F88711FF]"
		};

		// One line per occupied slot with a known hero; every line shows the whole team's exp.
		for (int i=0;team != null && i < team.heroID_Array.Length;i++)
		{
			if( team.heroID_Array[i].Value != -1 )
			{
				Hero hero = Singleton<TheLog_DataManager>.instance.GetHeroData(team.heroID_Array[i].Value);
				if( hero == null )
					continue;

				timelineData.desc += string.Format(Singleton<LocalizeSystem>.instance.GetSystemText("TimelineDesc_Sailback_Exp"), 
					colorCodes[ hero.tier.Value-1 ],
					hero.subname.Value,
					hero.name.Value,
					team.exp.ToString("n0")
				);
			}
		}
		timelineData.tag = t_row.summary;

		return timelineData;
	}

	/// <summary>
	/// Builds a condition entry. Sender 999 takes its header from the skill hero when one is set,
	/// else from the team's first slot; sender 1000 becomes player; any other sender keeps its
	/// number as text.
	/// </summary>
	TimelineData Gen_ConditionEvent(Event eventdata)
	{
		TimelineData timelineData = new TimelineData();
		timelineData.eventID = eventdata.condition.eventId;
		timelineData.teamid = eventdata.condition.team;

		if (eventdata.condition.sender == 999)
		{
			timelineData.sender = "hero";

			Team team = Singleton<TheLog_DataManager>.instance.GetTeamData(eventdata.condition.team);
			if( team != null )
			{
				Hero hero;
				if (eventdata.condition.skillHero != 0)
					hero = Singleton<TheLog_DataManager>.instance.GetHeroData(eventdata.condition.skillHero);
				else
					hero = Singleton<TheLog_DataManager>.instance.GetHeroData(team.heroID_Array[0].Value);
				if( hero != null )
				{
					timelineData.teamname = "[23FD3FFF]@" + team.teamname.Value + "[-]";
					timelineData.name = hero.subname.Value + " " + hero.name.Value;
					timelineData.character_parts = hero.character_parts;
				}
			}
		}
		else if(eventdata.condition.sender == 1000)
		{
			timelineData.sender = "player";
		}
		else
		{
			timelineData.sender = eventdata.condition.sender.ToString();
		}

		DateTime time = QualalinLibrary.JavaToCSharpUTC(eventdata.issuedAt);
		timelineData.datetime = time.ToLocalTime().ToString();

		event_list_clientTable.Row t_row = Singleton<CSVDataManager>.instance.GetEventData(eventdata.condition.eventId);
		if( t_row != null )
		{
            // Event ids 1001 to 1099 that carry a vote become an adventure entry from NPC "9", its
            // text filled from team stats by team type; other events use the table description
            // unchanged.
            if ( eventdata.condition.eventId > 1000 && eventdata.condition.eventId < 1100 && eventdata.condition.isVote != 0
            )
            {
                timelineData.sender = "adventure";
                timelineData.npcid = "9";

                npcTable.Row npcTable_Row = Singleton<CSVDataManager>.instance.GetNPCInfo(timelineData.npcid);
                timelineData.teamname = string.Format("[FFB800FF]@{0}[-]", npcTable_Row.from);

                Team team = Singleton<TheLog_DataManager>.instance.GetTeamData(eventdata.condition.team);
                if (team != null)
                switch (team._type)
                {
                case HeroTeam_Type.Type_Battle:
                    {
                        adv_battle_roomTable.Row adv_battle_row = Singleton<CSVDataManager>.instance.GetAdvBattleRoomInfo( eventdata.condition.eventId );
                        adv_battle_monsterTable.Row adv_battle_monster_row = Singleton<CSVDataManager>.instance.GetAdvBattleMonsterInfo(adv_battle_row.boss);
                        // Keeps the text after the last ']', which drops leading markup: "[b]Boss"
                        // gives Boss.
                        string[] monsterNames = adv_battle_monster_row.name.Split(']');
                        timelineData.desc = string.Format(
                            t_row.event_description,
                            team.teamname.Value,
                            team.bp.Value.ToString("n0"),
                            monsterNames[monsterNames.Length - 1],
                            adv_battle_monster_row.hpvalue.ToString("n0")
                        );
                    }
                    break;
                case HeroTeam_Type.Type_Trade:
                    {
                        timelineData.desc = string.Format(
                            t_row.event_description,
                            team.teamname.Value,
                            team.tp.Value.ToString("n0")
                        );
                    }
                    break;
                case HeroTeam_Type.Type_Explore:
                    {
                        timelineData.desc = string.Format(
                            t_row.event_description,
                            team.teamname.Value,
                            team.ep.Value.ToString("n0")
                        );
                    }
                    break;
                }
            }
            else
            {
                timelineData.desc = t_row.event_description;
            }

			timelineData.tag = t_row.event_summary;
			timelineData.infoImage = t_row.img;
			timelineData.tier = t_row.tier;
		}

		timelineData.isVote = eventdata.condition.isVote;
		timelineData.vote_ID = eventdata.condition.voteId;
		// Vote values 1 and 2 get the vote instructions appended; other values do not.
		if (timelineData.isVote == 1 || timelineData.isVote == 2)
		{
			timelineData.desc += "\n\n" + Singleton<LocalizeSystem>.instance.GetSystemText("Msg_Desc_VoteInfo");
		}

		timelineData.result_gold = eventdata.condition.result.goods.gold;
		timelineData.result_honor = eventdata.condition.result.honor;
		timelineData.result_diamond = eventdata.condition.result.goods.diamond;
		timelineData.result_evil = eventdata.condition.result.evil;
		timelineData.result_title = eventdata.condition.result.title;
		timelineData.result_exp = eventdata.condition.result.exp;
		timelineData.result_artifact = eventdata.condition.result.artifact;
		timelineData.result_artifact_grade = eventdata.condition.result.artifactGrade;
		// result_item ends up with the key of the last pair enumerated from the items map, or 0
		// when the map is missing or empty.
		if (eventdata.condition.result.goods.items != null && eventdata.condition.result.goods.items.Count > 0)
		{
			foreach( KeyValuePair<int, int> pair in eventdata.condition.result.goods.items )
			{
			timelineData.result_item = pair.Key;
			}
		}
		else
		{
			timelineData.result_item = 0;
		}
		timelineData.result_advertise = eventdata.condition.result.ad;
		timelineData.result_shiphp = eventdata.condition.result.ship;
		timelineData.result_gate = eventdata.condition.gate;

		return timelineData;
	}

	/// <summary>
	/// Types 2 to 5 are PvP results. Types 101 to 302 are adventure earnings and list gold, diamond
	/// and each known item under the text. Any other type gives null and is left out.
	/// </summary>
	TimelineData Gen_DeliveryEvent(Event eventdata)
	{
		TimelineData timelineData = new TimelineData();
		timelineData.sender = "delivery";

		text_timelineTable.Row t_Row = null;
		switch( eventdata.delivery.type )
		{
		case 2:
			t_Row = Singleton<CSVDataManager>.instance.GetTimelineText("PvP_Atk_Success");
			break;
		case 3:
			t_Row = Singleton<CSVDataManager>.instance.GetTimelineText("PvP_Atk_Fail");
			break;
		case 4:
			t_Row = Singleton<CSVDataManager>.instance.GetTimelineText("PvP_Def_Success");
			break;
		case 5:
			t_Row = Singleton<CSVDataManager>.instance.GetTimelineText("PvP_Def_Fail");
			break;
		case 101:
		case 102:
		case 201:
		case 202:
		case 301:
		case 302:

			// Picks the earn or result text for the battle, trade or explore adventure type.
			if( eventdata.delivery.type == 101 )
				t_Row = Singleton<CSVDataManager>.instance.GetTimelineText("ADV_Battle_Earn");
			else if( eventdata.delivery.type == 102 )
				t_Row = Singleton<CSVDataManager>.instance.GetTimelineText("ADV_Battle_Result");
			else if( eventdata.delivery.type == 201 )
				t_Row = Singleton<CSVDataManager>.instance.GetTimelineText("ADV_Trade_Earn");
			else if( eventdata.delivery.type == 202 )
				t_Row = Singleton<CSVDataManager>.instance.GetTimelineText("ADV_Trade_Result");
			else if( eventdata.delivery.type == 301 )
				t_Row = Singleton<CSVDataManager>.instance.GetTimelineText("ADV_Explore_Earn");
			else if( eventdata.delivery.type == 302 )
				t_Row = Singleton<CSVDataManager>.instance.GetTimelineText("ADV_Explore_Result");
			
			timelineData.result_gold = eventdata.delivery.product.gold;

			// Each nonzero gold or diamond amount adds a line, then one line per item; items with
			// no table row are left out.
			timelineData.desc = t_Row.description + "\n\n";
			if( eventdata.delivery.product.gold != 0 )
			{	
				timelineData.result_gold = eventdata.delivery.product.gold;
				timelineData.desc += string.Format(Singleton<LocalizeSystem>.instance.GetSystemText("Timeline_EarnInfo_Gold"), eventdata.delivery.product.gold);
			}
			if( eventdata.delivery.product.diamond != 0 )
			{
				timelineData.result_diamond = eventdata.delivery.product.diamond;
				timelineData.desc += string.Format(Singleton<LocalizeSystem>.instance.GetSystemText("Timeline_EarnInfo_Diamond"), eventdata.delivery.product.diamond);
			}
			foreach( KeyValuePair<int, int> pair in eventdata.delivery.product.items )
			{
				itemTable.Row item = Singleton<CSVDataManager>.instance.GetItemInfo(pair.Key);
				if( item != null )
				{
					timelineData.desc += string.Format(Singleton<LocalizeSystem>.instance.GetSystemText("Timeline_EarnInfo_Item"), item.name, pair.Value);
				}
			}
			break;
		}
		if( t_Row == null )
			return null;

		npcTable.Row n_row = Singleton<CSVDataManager>.instance.GetNPCInfo(t_Row.sender);
		timelineData.npcid = t_Row.sender;
		// Sender "1000" shows the player's own name; any other sender shows its NPC row's sender
		// text.
		if( t_Row.sender != "1000" )
		{
			timelineData.name = n_row.sender;
		}
		else
		{
			timelineData.name = Singleton<TheLog_DataManager>.instance.Data_UserInfo.name.Value;
		}
		timelineData.teamname = t_Row.from;

		timelineData.tier = t_Row.tier;
		timelineData.infoImage = t_Row.img;

        LitJson.JsonReader reader;
        Log_ProtoBuf_Data.CustomDesc customDesc = null;
        string enemyCond = string.Empty;
        string ownerCond = string.Empty;
        
        // Only PvP types 2 to 5 carry a JSON description, parsed here; customDesc is read below
        // only for those same types, so it is never null there.
        if (eventdata.delivery.type > 1 && eventdata.delivery.type < 6)
        {
            reader = new LitJson.JsonReader(eventdata.delivery.description);
            customDesc = LitJson.JsonMapper.ToObject<Log_ProtoBuf_Data.CustomDesc>(reader);

            // Each condition value picks one arrow mark, wrapped in parentheses after the power;
            // value 2 gives the third mark.
            enemyCond = string.Format("({0})", CondMark[customDesc.enemyCond]);
            ownerCond = string.Format("({0})", CondMark[customDesc.ownerCond]);
        }

		// PvP entries take the table text, then who attacked whom, then both sides' power with
		// their condition marks.
		if( eventdata.delivery.type == 2 || eventdata.delivery.type == 4 ) // 선공 성공, 방어 성공
		{
            timelineData.result_gold = eventdata.delivery.product.gold;
            timelineData.desc = t_Row.description;

            if ( eventdata.delivery.type == 4 )
            {
                timelineData.desc += string.Format("\n\n" + Singleton<LocalizeSystem>.instance.GetSystemText("Msg_Desc_WhoSuccessAttack"), customDesc.ownerNick, customDesc.enemyNick);
            }
            else
            {
                timelineData.desc += string.Format("\n\n" + Singleton<LocalizeSystem>.instance.GetSystemText("Msg_Desc_WhoFailAttack"), customDesc.ownerNick, customDesc.enemyNick);
            }
            timelineData.desc += string.Format( Singleton<LocalizeSystem>.instance.GetSystemText("Msg_Desc_WhoVersusWho"), // '{0} 팀 전투력 {1} VS {2} 팀 전투력 {3}'
                customDesc.ownerNick, 
                customDesc.ownerPower.ToString("n0") + ownerCond, 
                customDesc.enemyNick, 
                customDesc.enemyPower.ToString("n0") + enemyCond 
                );
		}
		else if( eventdata.delivery.type == 3 || eventdata.delivery.type == 5 ) // 선공 실패, 방어 실패
		{
			timelineData.desc = t_Row.description;
            if ( eventdata.delivery.type == 3 )
            {
                timelineData.desc += string.Format("\n\n" + Singleton<LocalizeSystem>.instance.GetSystemText("Msg_Desc_WhoFailAttack"), customDesc.ownerNick, customDesc.enemyNick);
            }
            else
            {
                timelineData.desc += string.Format("\n\n" + Singleton<LocalizeSystem>.instance.GetSystemText("Msg_Desc_WhoFailDefence"), customDesc.ownerNick, customDesc.enemyNick);
            }

            timelineData.desc += string.Format( Singleton<LocalizeSystem>.instance.GetSystemText("Msg_Desc_WhoVersusWho"), // '{0} 팀 전투력 {1} VS {2} 팀 전투력 {3}'
                customDesc.ownerNick, 
                customDesc.ownerPower.ToString("n0") + ownerCond, 
                customDesc.enemyNick, 
                customDesc.enemyPower.ToString("n0") + enemyCond 
                );
		}
		timelineData.tag = t_Row.summary;

		// Types 2 and 4 get effectId 3, types 3 and 5 get 4; adventure types keep the default.
		if( eventdata.delivery.type == 2 || eventdata.delivery.type == 4 )
		{
			timelineData.effectId = 3;
		}
		if( eventdata.delivery.type == 3 || eventdata.delivery.type == 5 )
		{
			timelineData.effectId = 4;
		}

		return timelineData;
	}

	/// <summary>
	/// Builds a sail-back entry. A missing NPC for the text's sender falls back to NPC "1"; with an
	/// unknown team, only npcid, tag, time and the team id are filled.
	/// </summary>
	TimelineData Gen_SailBackEvent(Event eventdata)
	{
		TimelineData timelineData = new TimelineData();

		Team team = Singleton<TheLog_DataManager>.instance.GetTeamData(eventdata.sailBack.id);

		timelineData.sender = "sailback";

		text_timelineTable.Row t_Row = Singleton<CSVDataManager>.instance.GetTimelineText("TLM_SailBack");

		npcTable.Row n_Row = Singleton<CSVDataManager>.instance.GetNPCInfo(t_Row.sender);

		if( n_Row == null )
			n_Row = Singleton<CSVDataManager>.instance.GetNPCInfo("1");

		if( team != null )
		{
			timelineData.name = n_Row.sender;
			timelineData.teamname = t_Row.from;
			// Arguments: team name, gold, total quantity of all items and exp; items {5: 3, 7: 2}
			// give 5.
			timelineData.desc = string.Format(t_Row.description,
				team.teamname.Value, 
				team.gold.ToString("n0"),
				team.items.Values.Sum().ToString("n0"),
				team.exp.ToString("n0")
			);

			timelineData.desc += "\n";

			string[] colorCodes = new string[]
			{
				"[807E83FF]",
				"[89F85EFF]",
				"[68F2FFFF]",
				"[A882F9FF]",
				"[F88711FF]"
			};

			// One line per known hero, colored by tier as in Gen_SummaryEvent.
			for (int i=0;i < team.heroID_Array.Length;i++)
			{
				if( team.heroID_Array[i].Value != -1 )
				{
					Hero hero = Singleton<TheLog_DataManager>.instance.GetHeroData(team.heroID_Array[i].Value);
					if( hero == null )
						continue;

					timelineData.desc += string.Format(Singleton<LocalizeSystem>.instance.GetSystemText("TimelineDesc_Sailback_Exp"),
						colorCodes[ hero.tier.Value-1 ],
						hero.subname.Value,
						hero.name.Value,
						team.exp.ToString("n0")
					);
				}
			}
		}

		timelineData.npcid = t_Row.sender;
		timelineData.tag = t_Row.summary;

		DateTime time = QualalinLibrary.JavaToCSharpUTC(eventdata.issuedAt);
		timelineData.datetime = time.ToLocalTime().ToString();
		// The sailed-back team id is kept on the entry.
		timelineData.result_sailbackid = eventdata.sailBack.id;

		return timelineData;
	}

    /// <summary>
    /// On quit, once initialized, passes 1500 to RemoveTimelinedatas and then saves the list.
    /// </summary>
    private void OnApplicationQuit()
    {
        if (isInit)
        {
            curLocalData.RemoveTimelinedatas(1500);
            curLocalData.SaveTimelineDatas("lsdata?tag=timeline&encrypt=true&password=TIMELINE_SAVE_PASSWORD");
        }
    }

    /// <summary>
    /// Saves without trimming when the app pauses, but only after initialization.
    /// </summary>
    private void OnApplicationPause(bool isPause)
    {
        if (isPause && isInit)
        {
            curLocalData.SaveTimelineDatas("lsdata?tag=timeline&encrypt=true&password=TIMELINE_SAVE_PASSWORD");
        }
    }
}
