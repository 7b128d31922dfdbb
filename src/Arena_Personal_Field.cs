/*
 * Plays back an arena PvP battle from the server, either a new fight (SetBattle) or a stored one
 * (SetReplay); both show a loading gauge and pass the response to Play. Play fills in names,
 * tiers, ships and six character slots, then starts BattleLoop. BattleLoop counts a 120-second
 * clock down and replays each recorded PvpAction once the clock reaches that action's remainTime.
 * PvpBehaviorProcess turns one action into log lines and HP changes on the Arena_HeroInfo lists,
 * and SetTeamsHp refreshes the team bars after each action. When the actions run out or the clock
 * hits zero, BattleEnd stages winners and losers, and a live battle then opens the result panel.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using Log_ProtoBuf_Data;

public class Arena_Personal_Field : MonoBehaviour {
	/// <summary>
	/// Six slots: Play fills 0–2 with the opponent team and 3–5 with the challenger team, and
	/// BattleEnd relies on that split.
	/// </summary>
	public Arena_Character[] characters;

	public Animator FieldFxAni;
	public Animator FieldBGAni;

	public TweenAlpha tweenalpha_startspr;
	public TweenAlpha tweenalpha_screenFXspr;

	public ParticleSystem particle_battle;

	public Arena_LogWindow loglist;

	/// <summary>
	/// Three entries per side are expected: Play indexes them 0–2, and SetTeamsHp divides the
	/// summed percentages by 3.
	/// </summary>
	public List<Arena_HeroInfo> challenger_heroinfo;
	public List<Arena_HeroInfo> opponent_heroinfo;

	public UISlider challenger_HpSlider;
	public UISlider opponent_HpSlider;

	public UILabel lbl_challenger_name;
	public UILabel lbl_opponent_name;

	public UILabel lbl_challenger_hp;
	public UILabel lbl_opponent_hp;

	public UISprite tier_challenger;
	public UISprite tier_opponent;

	public UISprite spr_challengership;
	public UISprite spr_opponentship;

	public Arena_Personal_Result arenapersonalresult;

	public UILabel lbl_timer;
	/// <summary>
	/// Seconds left on the battle clock; BattleLoop drains it and plays every action whose
	/// remainTime is at or above it.
	/// </summary>
	private float battletime = 120f;

	/// <summary>
	/// When true, BattleLoop ends without opening the result panel.
	/// </summary>
	private bool isReplay = false;

	/// <summary>
	/// Every write also refreshes the timer label, truncated toward zero, so 119.7 shows as 119.
	/// </summary>
	private float BattleTime 
	{
		get { return battletime; }
		set { 
			battletime = value;
			lbl_timer.text = ((int)battletime).ToString();
		} 
	}

	public GameObject[] LoadingObj;
	public UISlider slider_gauge;
	public UILabel lbl_percent;

	/// <summary>
	/// Gauge fill from 0 to 1. LoadingGauge advances it, and StopLoading jumps it to 1 so the gauge
	/// finishes on its next step.
	/// </summary>
	private float loading_percent;

	/// <summary>
	/// Shows the loading objects and restarts the gauge from zero; each call starts a new
	/// LoadingGauge coroutine.
	/// </summary>
	private void ShowLoading()
	{
		foreach(GameObject obj in LoadingObj)
		{
			obj.SetActive(true);
		}

		loading_percent = 0;

		StartCoroutine(LoadingGauge());
	}

	private void StopLoading()
	{
		loading_percent = 1f;
	}

	/// <summary>
	/// Sums the current HP values into the number labels and averages the per-hero HP fractions for
	/// the sliders. Example: three heroes at 1.0, 0.5 and 0 give 1.5 / 3 = 0.5. The divisor is 3
	/// whatever the list length. Returns early until Play has stored curData.
	/// </summary>
	private void SetTeamsHp()
	{
		if(curData == null)
		{
			return;
		}

		int challenger_maxhp = 0;
		float challager_hp = 0f;

		for(int i=0;i < challenger_heroinfo.Count; i++)
		{
			challenger_maxhp += challenger_heroinfo[i].GetCurrentHP_Value();
			challager_hp += challenger_heroinfo[i].GetCurrentHP_Percent();
		}
		challager_hp /= 3f;

		int opponent_maxhp = 0;
		float opponent_hp = 0f;
		
		for(int i=0;i < opponent_heroinfo.Count; i++)
		{
			opponent_maxhp += opponent_heroinfo[i].GetCurrentHP_Value();
			opponent_hp += opponent_heroinfo[i].GetCurrentHP_Percent();
		}
		opponent_hp /= 3f;

		lbl_challenger_hp.text = challenger_maxhp.ToString("N0");
		lbl_opponent_hp.text = opponent_maxhp.ToString("N0");

		challenger_HpSlider.Set(challager_hp, true);
		opponent_HpSlider.Set(opponent_hp, true);

	}

	/// <summary>
	/// Adds 0.01 every 0.2 seconds, so on its own it needs about 100 steps, roughly 20 seconds, to
	/// reach 100%. After StopLoading, the next step reaches 1 and shows 100%, then the coroutine
	/// waits one second and hides the loading objects.
	/// </summary>
	private IEnumerator LoadingGauge()
	{
		while(true)
		{
			loading_percent += 0.01f;

			if(loading_percent >= 1f)
			{
				loading_percent = 1f;
				lbl_percent.text = "100%";
				break;
			}
			else
			{
				lbl_percent.text = (loading_percent * 100f).ToString();
			}

			yield return new WaitForSeconds(0.2f);
		}

		yield return new WaitForSeconds(1f);

		foreach(GameObject obj in LoadingObj)
		{
			obj.SetActive(false);
		}
	}

	/// <summary>
	/// Starts a live battle: reports the arena entry to analytics and missions, clears replay mode,
	/// shows loading and requests the battle data with Play as the callback.
	/// </summary>
	public void SetBattle(int id)
	{
		Firebase_Manager.instance.SendEvent_ArenaEnter();
		MobiFGT.instance.Mission_AddArenaEnter();

		isReplay = false;

		ShowLoading();
		print(  TheLog_DataManager.instance.Data_UserInfo.id.Value + "//" + id);
		LogNetworkController.instance.GetArenaBattleData(id, Play);
	}

	/// <summary>
	/// Works like SetBattle but fetches a stored battle by history id and sends no entry events;
	/// isReplay keeps the result panel hidden afterwards.
	/// </summary>
	public void SetReplay(int id)
	{
		isReplay = true;
		ShowLoading();

		LogNetworkController.instance.GetArenaHistoryData(id, Play);
	}

	/// <summary>
	/// The battle being shown. Play sets it only when the response succeeded; SetTeamsHp and
	/// BattleEnd read it.
	/// </summary>
	private Log_ProtoBuf_Data.PvpData curData;

	/// <summary>
	/// Format strings with a {0} slot. BattleLoop sets them before any action runs, so GetHeroName
	/// can colour names by side.
	/// </summary>
	private string challengername;
	private string opponentname;

	public Arena_Personal_Audio audiofx;
	public GameObject btn_share, btn_fast, btn_skip, btn_exit;

	/// <summary>
	/// lasttime is the Time.time of the last field effect, used by FieldFxPlay's cooldown.
	/// battlespeed multiplies elapsed time in BattleLoop: 1 normally, 2 after OnClick_SpeedFast.
	/// </summary>
	private float lasttime;
	private float battlespeed = 1f;

	/// <summary>
	/// Called once per BattleLoop tick. Plays the field effect at most once every 1.5 seconds, and
	/// then only with a one-in-four chance, since Random.Range(0, 4) returns 0–3.
	/// </summary>
	public void FieldFxPlay()
	{
		if(Time.time < lasttime + 1.5f)
			return;

		if(Random.Range(0, 4) != 0)
			return;

		lasttime = Time.time;
		FieldFxAni.Play("ArenaField_RotateScale");

		tweenalpha_screenFXspr.ResetToBeginning();
		tweenalpha_screenFXspr.PlayForward();
	}

	/// <summary>
	/// Server callback for both live and replay data. A result of 0 means success: the screen is
	/// set up and BattleLoop starts after a 7-second intro. Any other result shows an error dialog
	/// and hides the field. Exit and skip stay hidden until BattleEnd shows exit.
	/// </summary>
	public void Play(Log_ProtoBuf_Data.PvpData data)
	{
		btn_exit.SetActive(false);
		btn_skip.SetActive(false);

		audiofx.PlayBGM("bgm_arena");

		StopLoading();

		if(data.response.result == 0)
		{
			curData = data;

			loglist.Clear();

			lbl_challenger_name.text = curData.challengerTeam.nick;
			lbl_opponent_name.text = curData.opponentTeam.nick;

			arena_tierinfoTable.Row row = CSVDataManager.instance.GetArenaTierInfo(curData.challengerTeam.tier);
			if(row != null)
			{
				tier_challenger.spriteName = row.icon;
			}

			row = CSVDataManager.instance.GetArenaTierInfo(curData.opponentTeam.tier);
			if(row != null)
			{
				tier_opponent.spriteName = row.icon;
			}

			// Slots 0–2 take opponent heroes 0–2 and slots 3–5 take challenger heroes 0–2 via i-3,
			// so each team must carry at least three heroes.
			for(int i = 0; i< 6; i++)
			{
				if(i < 3)
				{
					characters[i].Setting(curData.opponentTeam.heroes[i].dataId);
					opponent_heroinfo[i].SetInit(curData.opponentTeam.heroes[i].id, curData.opponentTeam.heroes[i].dataId, curData.opponentTeam.heroes[i].hp, characters[i]);
				}
				else
				{
					characters[i].Setting(curData.challengerTeam.heroes[i-3].dataId);
					challenger_heroinfo[i-3].SetInit(curData.challengerTeam.heroes[i-3].id, curData.challengerTeam.heroes[i-3].dataId, curData.challengerTeam.heroes[i-3].hp, characters[i]);
				}

				characters[i].Init();
			}

			SetTeamsHp();

			shipTable.Row shiprow = CSVDataManager.instance.GetShipInfo(curData.challengerTeam.ship.dataId);
			if(shiprow != null)
			{
				spr_challengership.spriteName = shiprow.spr;
				spr_challengership.MakePixelPerfect();
			}

			shiprow = CSVDataManager.instance.GetShipInfo(curData.opponentTeam.ship.dataId);
			if(shiprow != null)
			{
				spr_opponentship.spriteName = shiprow.spr;
				spr_opponentship.MakePixelPerfect();
			}

			// Reset for each battle so that an earlier fast-forward or skip does not carry over.
			BattleTime = 120f;
			battlespeed = 1f;

			particle_battle.Stop();
			particle_battle.gameObject.SetActive(false);

			FieldBGAni.Play("ArenaFieldStart");

			audiofx.PlayAudio("snd_attack02", 1.95f);
			audiofx.PlayAudio("snd_object_drop", 3.7f);

			tweenalpha_startspr.ResetToBeginning();
			tweenalpha_startspr.PlayForward();

			// BattleLoop waits 7 seconds, which is after the start animation and the sounds
			// scheduled at 1.95 and 3.7 seconds.
			StartCoroutine(BattleLoop(data, 7f));
		}
		else
		{
			DialogueParameter param = new DialogueParameter();
			param.type = DIALOGUE_TYPE.CONFIRM_ONLY;
			param.message = LocalizeSystem.instance.GetSystemText("Msg_Error_RecvArenaData");
			param.spriteName = "icon_negative";

			PopUpDialogue.instance.AddDialogueParameter(param);

			this.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Re-initialises every character and plays its appear animation.
	/// </summary>
	public void BattleStart()
	{
		foreach(Arena_Character character in characters)
		{
			character.Init();
			character.Appear();
		}
	}

	/// <summary>
	/// Stages the ending. Slots 0–2 win when the user is the opponent and won, or is not the
	/// opponent and did not win; otherwise slots 3–5 win. Winners line up at x = -150, 0 and 150 as
	/// count goes 0, 1, 2, and the other three play their frame-out. Then the full log is shown and
	/// only the exit button is active.
	/// </summary>
	private void BattleEnd()
	{
		foreach(Arena_Character character in characters)
		{
			character.Finish();
		}

		if(curData.opponentId == TheLog_DataManager.instance.Data_UserInfo.id.Value)
		{
			if(curData.winner == TheLog_DataManager.instance.Data_UserInfo.id.Value)
			{
				int count = 0;
				for(int i = 0; i < 6; i ++)
				{
					if(i >= 3)
					{
						characters[i].PlayFrameOut();
					}
					else
					{
						characters[i].PlayWin(new Vector3(-150 + count*150, 0, 0));
						count ++;
					}
				}
			}
			else
			{
				int count = 0;
				for(int i = 0; i < 6; i ++)
				{
					if(i >= 3)
					{
						characters[i].PlayWin(new Vector3(-150 + count*150, 0, 0));
						count ++;
					}
					else
					{
						characters[i].PlayFrameOut();
					}
				}
			}
		}
		else
		{
			if(curData.winner == TheLog_DataManager.instance.Data_UserInfo.id.Value)
			{
				int count = 0;
				for(int i = 0; i < 6; i ++)
				{
					if(i >= 3)
					{
						characters[i].PlayWin(new Vector3(-150 + count*150, 0, 0));
						count ++;
					}
					else
					{
						characters[i].PlayFrameOut();
					}
				}
			}
			else
			{
				int count = 0;
				for(int i = 0; i < 6; i ++)
				{
					if(i >= 3)
					{
						characters[i].PlayFrameOut();
					}
					else
					{
						characters[i].PlayWin(new Vector3(-150 + count*150, 0, 0));
						count ++;
					}
				}
			}
		}

		particle_battle.Stop();

		loglist.AllLog();

		btn_exit.SetActive(true);
		btn_skip.SetActive(false);
	}

	/// <summary>
	/// Drives the battle after delay seconds. Each tick subtracts real elapsed time times
	/// battlespeed from BattleTime, clamped at 0. It then plays, in list order, every action whose
	/// remainTime is at or above the clock, waiting for each to finish. Example: at BattleTime
	/// 117.6, an action with remainTime 118 plays, while one with 110 waits until the clock falls
	/// to 110. Played actions are removed from data.progress.progress, so the list is consumed.
	/// </summary>
	private IEnumerator BattleLoop(Log_ProtoBuf_Data.PvpData data, float delay = 3f)
	{
		yield return new WaitForSeconds(delay);

		particle_battle.gameObject.SetActive(true);
		particle_battle.Play();

		// With no progress data the particles still play, but no log, BattleEnd or result follows.
		if(data == null || data.progress == null)
			yield break;

		loglist.Add(LocalizeSystem.instance.GetSystemText("Arena_Msg_StartBattle"), true);
		yield return new WaitForSeconds(2f);

		// When the user is the challenger, the challenger side gets the first colour tag;
		// otherwise the opponent side does.
		if(data.challengerId == TheLog_DataManager.instance.Data_UserInfo.id.Value)
		{
			challengername = "[60d43f]{0}[-]";
			opponentname = "[FF734D]{0}[-]";
		}
		else
		{
			challengername = "[FF734D]{0}[-]";
			opponentname = "[60d43f]{0}[-]";
		}

		// preTime is taken after the 2-second pause, so that pause and the opening delay never
		// drain the clock. Time spent inside actions and in the 0.2-second waits does drain it.
		float preTime = Time.time;
		float curTime = 0;

		while(true)
		{
			curTime = Time.time;
			BattleTime -= (curTime - preTime) * battlespeed;
			preTime = curTime;

			if(BattleTime < 0)
			{
				BattleTime = 0;
			}

			// Removals are collected here and done after the for loop, since removing while
			// indexing would skip entries.
			List<PvpAction> deletelist = new List<PvpAction>();

			audiofx.PlayAudio("snd_attack0" + Random.Range(1, 10));

			FieldFxPlay();

			for(int i = 0; i< data.progress.progress.Count; i++)
			{
				if(data.progress.progress[i].remainTime < BattleTime)
					continue;

				yield return StartCoroutine(PvpBehaviorProcess(data, data.progress.progress[i]));

				SetTeamsHp();
				deletelist.Add(data.progress.progress[i]);
			}

			foreach(PvpAction del in deletelist)
			{
				data.progress.progress.Remove(del);
			}

			// The loop ends when every action has played or the clock reaches 0; a skip makes both
			// happen on the same tick.
			if(data.progress.progress.Count <= 0)
			{
				break;
			}

			if(BattleTime <= 0)
			{
				break;
			}

			yield return new WaitForSeconds(0.2f);
		}

		loglist.Add(LocalizeSystem.instance.GetSystemText("Arena_Msg_EndBattle"), true);
		loglist.Add("\n", true);loglist.Add("\n", true);loglist.Add("\n", true);

		BattleEnd();

		yield return new WaitForSeconds(3f);

		// For a live battle the result panel opens 3 seconds after BattleEnd; it receives data
		// after its actions have been consumed.
		if(!isReplay)
		{
			arenapersonalresult.SettingData(data);

			arenapersonalresult.gameObject.SetActive(true);
		}
	}

	/// <summary>
	/// Looks the hero up by id in the challenger team first, then in the opponent team, and wraps
	/// the hero table name in that side's colour format. Returns an empty string when neither team
	/// has the id.
	/// </summary>
	private string GetHeroName(PvpData pvpdata, int heroid)
	{
		{
			PvpHero search = pvpdata.challengerTeam.heroes.Find(x => x.id == heroid);
			if(search != null)
			{
				hero_namedTable.Row herorow = CSVDataManager.instance.GetHero(search.dataId);
				return string.Format(challengername, herorow.name);
			}
		}

		{
			PvpHero search = pvpdata.opponentTeam.heroes.Find(x => x.id == heroid);
			if(search != null)
			{
				hero_namedTable.Row herorow = CSVDataManager.instance.GetHero(search.dataId);
				return string.Format(opponentname, herorow.name);
			}
		}

		return string.Empty;
	}

	/// <summary>
	/// Applies an HP change to the first Arena_HeroInfo with this id, checking the challenger list
	/// first; an id found in neither list is ignored.
	/// </summary>
	private void AdjustHeroHp(int id, int value)
	{
		{
			Arena_HeroInfo search;
			search = challenger_heroinfo.Find(x => x.id == id);
			if(search != null)
			{
				search.Adjust_HP(value);
				return;
			}
		}

		{
			Arena_HeroInfo search;
			search = opponent_heroinfo.Find(x => x.id == id);
			if(search != null)
			{
				search.Adjust_HP(value);
				return;
			}
		}
	}

	/// <summary>
	/// Uses the same lookup as AdjustHeroHp and passes the status effect on or off to the matched
	/// hero.
	/// </summary>
	private void StatusEffect(bool active, int heroid, int statuseffectid)
	{
		{
			Arena_HeroInfo search;
			search = challenger_heroinfo.Find(x => x.id == heroid);
			if(search != null)
			{
				search.StatusEffect(active, statuseffectid);
				return;
			}
		}

		{
			Arena_HeroInfo search;
			search = opponent_heroinfo.Find(x => x.id == heroid);
			if(search != null)
			{
				search.StatusEffect(active, statuseffectid);
				return;
			}
		}
	}

	/// <summary>
	/// Turns one recorded action into log lines and HP changes, handling its parts in a fixed
	/// order: attack, skill, status effect, then effect damage. Any of these parts may be null. A
	/// missing description row ends the whole action early, so later parts are not shown. Row desc
	/// strings are formatted with {0} = target name, {1} = skill name (empty for basic attacks) and
	/// {2} = damage value.
	/// </summary>
	private IEnumerator PvpBehaviorProcess(PvpData pvpdata, PvpAction pvpaction)
	{
		string critical = "[FFB62AFF][Critical!][-]";

		StringBuilder sb = new StringBuilder();
		string attackername = GetHeroName(pvpdata, pvpaction.hero);

		if(pvpaction.attack != null)
		{
			if(pvpaction.attack.damages != null && pvpaction.attack.damages.Count > 0)
			{
				sb.Append(attackername);
				sb.Append(LocalizeSystem.instance.GetSystemText("Arena_Msg_HeroAction"));

				loglist.Add(sb.ToString(), attackername);
				sb.Remove(0, sb.Length);
			}

			
			string defendername = GetHeroName(pvpdata, pvpaction.attack.targetHero);

			foreach(PvpDamage pvpdmg in pvpaction.attack.damages)
			{
				// Every damage entry is subtracted from the target before its type is checked,
				// dodge entries included.
				AdjustHeroHp(pvpaction.attack.targetHero, -pvpdmg.value);

				switch(pvpdmg.type)
				{
				case PvpDamage.DamageType.NORMAL:
				case PvpDamage.DamageType.CRITICAL:
				{
					arena_battledescriptiontable.Row basicdesc 
						= CSVDataManager.instance.GetArenaBattleRow(   0
						                                             , arena_battledescriptiontable.Flag_Type.basic
						                                             , arena_battledescriptiontable.Flag_BasicType.attack);
					if(basicdesc == null)
					{
						loglist.Add("Error : Basic Nor/Cri", true);
						yield break;
					}

					// For basic hits, predesc goes out as its own log line; the other branches
					// prepend it to the same line instead.
					if(basicdesc.predesc != string.Empty)
					{
						loglist.Add(basicdesc.predesc, true);
					}

					if(pvpdmg.type == PvpDamage.DamageType.CRITICAL)
					{
						sb.AppendFormat(basicdesc.desc, defendername, string.Empty, pvpdmg.value);
						sb.Append(critical);
						loglist.Add(sb.ToString(), true);
						sb.Remove(0, sb.Length);
					}
					else
					{
						sb.AppendFormat(basicdesc.desc, defendername, string.Empty, pvpdmg.value);
						loglist.Add(sb.ToString(), true);
						sb.Remove(0, sb.Length);
					}
				}break;
				case PvpDamage.DamageType.DODGE:
				{
					arena_battledescriptiontable.Row dododesc 
						= CSVDataManager.instance.GetArenaBattleRow(   0
						                                             , arena_battledescriptiontable.Flag_Type.basic
						                                             , arena_battledescriptiontable.Flag_BasicType.dodge);
					if(dododesc == null)
					{
						loglist.Add("Error : Basic Dodge", true);
						yield break;
					}

					if(dododesc.predesc != string.Empty)
					{
						sb.Append(dododesc.predesc);
					}

					sb.AppendFormat(dododesc.desc, defendername, string.Empty, pvpdmg.value);
					
					loglist.Add(sb.ToString(), true);
					sb.Remove(0, sb.Length);
				}break;
				}
			}
		}


		if(pvpaction.skill != null)
		{
			skillTable.Row skillrow = CSVDataManager.instance.GetSkillInfo(pvpaction.skill.id);
			if(skillrow == null)
				yield break;

			if(pvpaction.skill.damages != null && pvpaction.skill.damages.Count > 0)
			{
				sb.Append(attackername);
				sb.Append(LocalizeSystem.instance.GetSystemText("Arena_Msg_HeroAction"));
				loglist.Add(sb.ToString(), attackername);
				sb.Remove(0, sb.Length);
			}

			arena_battledescriptiontable.Row skilldesc 
				= CSVDataManager.instance.GetArenaBattleRow(   pvpaction.skill.id
				                                             , arena_battledescriptiontable.Flag_Type.skill
				                                             , arena_battledescriptiontable.Flag_BasicType.attack);
			if(skilldesc != null)
			{
				audiofx.PlayAudio(skilldesc.audiofx);
			}

			string s_skilname = skillrow.name;
			string s_defendername = GetHeroName(pvpdata, pvpaction.skill.targetHero);

			foreach(PvpDamage pvpdmg in pvpaction.skill.damages)
			{
				// HEAL entries raise the target's HP and every other type lowers it: HEAL 300 adds
				// 300, NORMAL 300 subtracts 300.
				AdjustHeroHp(pvpaction.skill.targetHero, pvpdmg.type == PvpDamage.DamageType.HEAL ? pvpdmg.value : -pvpdmg.value);

				switch(pvpdmg.type)
				{
				case PvpDamage.DamageType.NORMAL:
				case PvpDamage.DamageType.CRITICAL:
				{
					arena_battledescriptiontable.Row skilatkldesc 
						= CSVDataManager.instance.GetArenaBattleRow(   pvpaction.skill.id
						                                             , arena_battledescriptiontable.Flag_Type.skill
						                                             , arena_battledescriptiontable.Flag_BasicType.attack);
					if(skilatkldesc == null)
					{
						loglist.Add("Error : Skil Nor/Cri : " + pvpaction.skill, true);
						yield break;
					}

					if(skilatkldesc.predesc != string.Empty)
					{
						sb.Append(skilatkldesc.predesc);
					}

					if(pvpdmg.type == PvpDamage.DamageType.CRITICAL)
					{
						sb.AppendFormat(skilatkldesc.desc, s_defendername, s_skilname, pvpdmg.value);
						sb.Append(critical);
						loglist.Add(sb.ToString(), true);
					}
					else
					{
						sb.AppendFormat(skilatkldesc.desc, s_defendername, s_skilname, pvpdmg.value);
						loglist.Add(sb.ToString(), true);
					}
					sb.Remove(0, sb.Length);
				}break;
				case PvpDamage.DamageType.DODGE:
				{
					// Skill dodges reuse the basic dodge row with id 0, but the formatted line
					// still carries the skill name in {1}.
					arena_battledescriptiontable.Row skildododesc 
						= CSVDataManager.instance.GetArenaBattleRow(   0
						                                             , arena_battledescriptiontable.Flag_Type.basic
						                                             , arena_battledescriptiontable.Flag_BasicType.dodge);
					if(skildododesc == null)
					{
						loglist.Add("Error : Skil Dodge", true);
						yield break;
					}

					if(skildododesc.predesc != string.Empty)
					{
						sb.Append(skildododesc.predesc);
					}
					sb.AppendFormat(skildododesc.desc, s_defendername, s_skilname, pvpdmg.value);
					
					loglist.Add(sb.ToString(), true);
					sb.Remove(0, sb.Length);
				}break;
				case PvpDamage.DamageType.HEAL: 
				{
					arena_battledescriptiontable.Row skillheal 
						= CSVDataManager.instance.GetArenaBattleRow(   pvpaction.skill.id
						                                             , arena_battledescriptiontable.Flag_Type.skill
						                                             , arena_battledescriptiontable.Flag_BasicType.attack);
					if(skillheal == null)
					{
						loglist.Add("Error : Skil Heal", true);
						yield break;
					}

					if(skillheal.predesc != string.Empty)
					{
						sb.Append(skillheal.predesc);
					}

					sb.AppendFormat(skillheal.desc, s_defendername, s_skilname, pvpdmg.value);
					loglist.Add(sb.ToString(), true);

					sb.Remove(0, sb.Length);
				}break;
				}
			}
		}

		if(pvpaction.statusEffect != null)
		{
			// An exception in this block, such as a FormatException from desc, is written to the
			// log instead of stopping the battle.
			try
			{
				// A positive remain turns the effect on for the acting hero and logs it; zero or
				// less turns it off with no log line.
				if(pvpaction.statusEffect.remain > 0)
				{
					arena_battledescriptiontable.Row statusdesc 
						= CSVDataManager.instance.GetArenaBattleRow(   pvpaction.statusEffect.id
						                                             , arena_battledescriptiontable.Flag_Type.status
						                                             , arena_battledescriptiontable.Flag_BasicType.attack);
					if(statusdesc == null)
						yield break;

					StatusEffect(true, pvpaction.hero, pvpaction.statusEffect.id);

					sb.Append(attackername);
					sb.Append(LocalizeSystem.instance.GetSystemText("Arena_Msg_HeroAction"));

					loglist.Add(sb.ToString(), attackername);
					sb.Remove(0, sb.Length);

					if(statusdesc.predesc != string.Empty)
					{
						sb.Append(statusdesc.predesc);
					}

					if(statusdesc.desc != string.Empty)
					{
						if(pvpaction.statusEffect.args != null && pvpaction.statusEffect.args.Count > 0)
						{
							// Ten extra slots hold a fixed filler value, so a desc that references
							// up to ten indices beyond the supplied args still formats instead of
							// throwing. Example: two args give 12 slots, with args in 0–1 and
							// filler in 2–11.
							object[] args  = new object[pvpaction.statusEffect.args.Count + 10];
							for(int i=0;i<args.Length;i++)
							{
								args[i] = -2017;
							}
							for(int i=0;i<pvpaction.statusEffect.args.Count;i++)
							{
								args[i] = pvpaction.statusEffect.args[i];
							}

							sb.AppendFormat(statusdesc.desc, args);
							loglist.Add(sb.ToString(), true);
							sb.Remove(0, sb.Length);
						}
						else
						{
							object[] args  = new object[pvpaction.statusEffect.args.Count];
							for(int i=0;i<args.Length;i++)
							{
								args[i] = pvpaction.statusEffect.args[i];
							}

							sb.AppendFormat(statusdesc.desc, args);
							loglist.Add(sb.ToString(), true);
							sb.Remove(0, sb.Length);
						}
					}
				}
				else
				{
					StatusEffect(false, pvpaction.hero, pvpaction.statusEffect.id);
				}
			}
			catch(System.Exception e)
			{
				loglist.Add(e.Message, true);
			}
		}


		// Effect damage hits the acting hero itself (pvpaction.hero), with one log line and one HP
		// loss per damage entry, labelled with the status row's name.
		if(pvpaction.effectDamage != null)
		{
			sb.Append(attackername);
			sb.Append(LocalizeSystem.instance.GetSystemText("Arena_Msg_HeroAction"));
			
			loglist.Add(sb.ToString(), attackername);
			sb.Remove(0, sb.Length);

			foreach(PvpDamage pvpdmg in pvpaction.effectDamage.damages)
			{
				arena_battledescriptiontable.Row statusdesc 
					= CSVDataManager.instance.GetArenaBattleRow(   pvpaction.effectDamage.id
					                                             , arena_battledescriptiontable.Flag_Type.status
					                                             , arena_battledescriptiontable.Flag_BasicType.attack);
				if(statusdesc == null)
					yield break;
				
				// The localized prefix and the row name are joined into one format string, so a
				// {0} in either receives the damage value.
				sb.AppendFormat(LocalizeSystem.instance.GetSystemText("Arena_Msg_EffectDamage") + statusdesc.name
				                , pvpdmg.value);

				loglist.Add(sb.ToString(), true);
				sb.Remove(0, sb.Length);

				AdjustHeroHp(pvpaction.hero, -pvpdmg.value);
			}
		}

		yield return null;
	}

	#region Button_Event
	/// <summary>
	/// Doubles the rate at which BattleLoop drains the clock; it stays doubled until the next Play
	/// resets it.
	/// </summary>
	public void OnClick_SpeedFast()
	{
		battlespeed = 2f;
	}

	/// <summary>
	/// On the next tick, every remaining action with remainTime of 0 or more plays back to back,
	/// then the battle ends.
	/// </summary>
	public void OnClick_Skip()
	{
		BattleTime = 0;
	}

	public void OnClick_Share()
	{

	}

	/// <summary>
	/// Shows the Arena_Personal found in the scene, if any, and hides the field.
	/// </summary>
	public void OnClick_Exit()
	{
		Arena_Personal root = GameObject.FindObjectOfType<Arena_Personal>();
		if(root != null)
		{
			root.Show();
		}

		this.gameObject.SetActive(false);
	}
	#endregion
}
