/*
 * Shows the details of one selected hero in a popup panel and keeps them current by subscribing to
 * that hero's change events. OnSelectHero is the entry point: it moves the highlight in heroList,
 * binds the hero through SetCurHero, opens the panel and calls RefreshDatas to fill every field
 * once. The rebirth, fire and lock buttons send requests through LogNetworkController. Their
 * response handlers either request fresh data, update the hero list or show a dialogue. curUID and
 * curHero are shared by all these paths.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using Log_ProtoBuf_Data;
using TheLogData;

public class HeroSelectView : PopUpPanel 
{
	public PopUpTraining popUpTraining;

	/// <summary>
	/// Uid of the highlighted hero. Set to -1 after a close or after re-selecting the same hero.
	/// </summary>
	private int				curUID;
	private Hero			curHero;

	private UISprite		sprBg;

	//hero attribute
	public UILabel			lblName;
	public UILabel			lblLv;
	public UILabel			lblBp;
	public UILabel			lblTp;
	public UILabel			lblEp;
	public Character		character;
	public TierMark			tierMark;
	public TierEdge			tierEdge;
	public UI_HeroList		heroList;
	public GameObject		obj_Fire;
	public GameObject		obj_State;

	public GameObject		obj_trainingbtn;
	public GameObject		obj_rebirthbtn;
	public UILabel			lbl_rebirthprice;
	public CountdownTimer	counttimer_rebirth;
	public EnhanceFaceEffect enhanceFx;
	public UISprite			spr_ripmark;

	public SkillIcon[]		skillIcons;
	public HeroOptionIcon[]	optionIcons;

	public GameObject skilloptioninfoprefab;

	public UISprite 		spr_lockicon;

	void Awake()
	{
		sprBg = gameObject.GetComponent<UISprite>();
		// The background stays invisible until Open_Panel.
		sprBg.alpha = 0f;
	}

	public override void Request_Open()
	{
		base.Request_Open ();
	}

	public override void Request_Close ()
	{
		base.Request_Close ();
	}

	public override void Open_Panel ()
	{
		base.Open_Panel ();
		sprBg.alpha = 1f;
	}
	
	public override void Close_Panel (bool isEffect = true)
	{
		base.Close_Panel ();
		sprBg.alpha = 0f;

		// Clears the highlight and forgets the uid, so selecting the same hero again reopens the
		// panel instead of toggling it closed.
		heroList.DeselectHeroItem(curUID);
		curUID = -1;
	}

	public void SetCurHero(Hero hero)
	{
		// A null hero is ignored, and the previous hero's subscriptions stay in place.
		if(hero == null)	return;
		
		// Unsubscribing from the old hero first keeps a hero that is no longer shown from writing
		// into these labels.
		if(curHero != null)
		{
			curHero.name.onModifyData -= OnModify_Name;
			curHero.tier.onModifyData -= OnModify_Tier;
			curHero.bp.onModifyData -= OnModify_BP;
			curHero.tp.onModifyData -= OnModify_TP;
			curHero.ep.onModifyData -= OnModify_EP;
			curHero.level.onModifyData -= OnModify_LV;
			curHero.onUpdateParts -= OnUpdate_Parts;
			curHero.skill.onModifyData -= OnModify_Skill;
			curHero.teamid.onModifyData -= OnModify_TeamID;
			curHero.exp.onModifyData -= OnModify_EXP;
			curHero.deadAt.onModifyData -= OnModify_DeadAt;
			curHero.enhance.onModifyData -= OnModify_Enhance;
			curHero.onUpdateEnhanceOptions -= OnModify_EnhanceOption;
			curHero.onModifyHeroLock -= OnModify_HeroLock;
		}
		
		curHero = hero;
		
		curHero.name.onModifyData += OnModify_Name;
		curHero.tier.onModifyData += OnModify_Tier;
		curHero.bp.onModifyData += OnModify_BP;
		curHero.tp.onModifyData += OnModify_TP;
		curHero.ep.onModifyData += OnModify_EP;
		curHero.level.onModifyData += OnModify_LV;
		curHero.onUpdateParts += OnUpdate_Parts;
		curHero.skill.onModifyData += OnModify_Skill;
		curHero.teamid.onModifyData += OnModify_TeamID;
		curHero.exp.onModifyData += OnModify_EXP;
		curHero.deadAt.onModifyData += OnModify_DeadAt;
		curHero.enhance.onModifyData += OnModify_Enhance;
		curHero.onUpdateEnhanceOptions += OnModify_EnhanceOption;
		curHero.onModifyHeroLock += OnModify_HeroLock;
	}

	public void OnSelectHero(int uid)
	{
		// Selecting the hero that is already selected acts as a toggle: it clears the highlight
		// and closes the panel.
		if(curUID == uid)
		{
			curUID = -1;
			heroList.DeselectHeroItem(uid);
			
			if(isOpen)
				Request_Close();
		}
		else
		{
			// Removes the highlight from the previous hero before the new one is marked.
			heroList.DeselectHeroItem(curUID);
			
			curUID = uid;

			SetCurHero(Singleton<TheLog_DataManager>.instance.GetHeroData(uid));
			heroList.SelectHeroItem(uid, HeroItem.SlotColor.select_color);

			if(!isOpen)
				Request_Open();

			// Subscriptions fire only on later changes, so the current values are pushed in here.
			RefreshDatas();
		}
	}

	public void RefreshDatas()
	{
		// Calls every handler once with the hero's present values. OnModify_EXP is left out
		// because OnModify_LV writes the same level text.
		if(curHero == null)	return;

		OnModify_Name(curHero.name);
		OnModify_LV(curHero.level);
		OnModify_BP(curHero.bp);
		OnModify_TP(curHero.tp);
		OnModify_EP(curHero.ep);
		OnModify_Tier(curHero.tier);
		OnUpdate_Parts(curHero.character_parts);
		OnModify_Skill(curHero.skill);
		OnModify_TeamID(curHero.teamid);
		OnModify_DeadAt(curHero.deadAt);
		OnModify_Enhance(curHero.enhance);
		OnModify_EnhanceOption(curHero.enhance_options);
		OnModify_HeroLock(curHero.locked);
	}

	private void OnModify_Enhance(SecureVariable.SecureVar<int> value)
	{
		enhanceFx.Setting(value.Value);
	}

	private void OnModify_DeadAt(SecureVariable.SecureVar<long> value)
	{
		// A deadAt of 0 counts as alive. Any other value is converted with JavaToCSharpUTC and its
		// ticks start the rebirth countdown.
		if(value.Value == 0)
		{
			// alive
			obj_trainingbtn.SetActive(true);
			obj_rebirthbtn.SetActive(false);
			character.SetGrayScale(false);
			spr_ripmark.gameObject.SetActive(false);
		}
		else
		{
			// dead
			obj_trainingbtn.SetActive(false);
			obj_rebirthbtn.SetActive(true);
			spr_ripmark.gameObject.SetActive(true);
			counttimer_rebirth.SetDeadTimer(QualalinLibrary.JavaToCSharpUTC(value.Value).Ticks);
			character.SetGrayScale(true);
			// The rebirth price depends on the hero's enhance value and is formatted with N0,
			// which adds group separators and no decimals.
			lbl_rebirthprice.text = Singleton<CSVDataManager>.instance.GetRebirthPrice(curHero.enhance.Value).ToString("N0");
		}
	}
	
	private void OnModify_Name(SecureVariable.SecureVar<string> value)
	{
		lblName.text = value.Value;	
	}
	
	private void OnModify_Tier (SecureVariable.SecureVar<int> value)
	{
		tierMark.SetTierMark(value.Value);
		tierEdge.SetTierEdge(value.Value);
	}
	
	private void OnModify_BP(SecureVariable.SecureVar<int> value)
	{
		lblBp.text = value.Value.ToString("N0");
	}
	
	private void OnModify_TP(SecureVariable.SecureVar<int> value)
	{
		lblTp.text = value.Value.ToString("N0");	
	}
	
	private void OnModify_EP(SecureVariable.SecureVar<int> value)
	{
		lblEp.text = value.Value.ToString("N0");	
	}
	
	private void OnModify_LV(SecureVariable.SecureVar<int> value)
	{
		// Builds text such as "5 / 30 (Exp 42.5%)" for level 5 of 30 at 42.5 percent experience,
		// or "30 / 30 (Max)" at the maximum level.
		if(curHero.IsMaxLevel())
			lblLv.text = curHero.level.Value.ToString ("n0") +	" / " + curHero.maxLv.ToString("N0") + " (Max)";
		else
			lblLv.text = curHero.level.Value.ToString ("n0") + 	" / " + curHero.maxLv.ToString("N0") + " (Exp " + curHero.GetHeroExpPercent().ToString ("F1") + "%)";
	}
	
	/// <summary>
	/// Experience changes rewrite the same level text as OnModify_LV.
	/// </summary>
	private void OnModify_EXP(SecureVariable.SecureVar<int> value)
	{
		if(curHero.IsMaxLevel())
			lblLv.text = curHero.level.Value.ToString ("n0") +	" / " + curHero.maxLv.ToString("N0") + " (Max)";
		else
			lblLv.text = curHero.level.Value.ToString ("n0") +	" / " + curHero.maxLv.ToString("N0") + " (Exp " + curHero.GetHeroExpPercent().ToString ("F1") + "%)";
	}

	public void OnUpdate_Parts(Dictionary<Character_Parts, string> parts)
	{
		character.SetCharacterImage(parts, curHero.tier.Value, curHero.enhance.Value);
	}

	public void OnModify_Skill(Skill value)
	{
		// Only the first icon shows the hero's skill. The second always gets 0.
		skillIcons[0].SetIconID(value.id.Value);
		skillIcons[1].SetIconID(0);
	}

	public void OnModify_EnhanceOption(List<Hero.HeroEnhanceOption> value)
	{
		// Fills the icons in order and blanks the rest. With three icons and one option, icon 0 is
		// set and icons 1 and 2 are blanked; a null list blanks them all.
		for(int i=0; i<optionIcons.Length; ++i)
		{
			if(value == null || value.Count <= i)
			{
				optionIcons[i].Blank();
			}
			else
			{
				optionIcons[i].Setting(value[i].id);
			}
		}
	}

	public void OnModify_HeroLock(bool value)
	{
		// MakePixelPerfect resizes the sprite to fit the newly chosen image.
		if(value)
		{
			spr_lockicon.spriteName = "icon_lock";
			spr_lockicon.MakePixelPerfect();
		}
		else
		{
			spr_lockicon.spriteName = "icon_unlock";
			spr_lockicon.MakePixelPerfect();
		}
	}
	
	public void UpdateTier (int tier)
	{
		tierMark.SetTierMark(tier);
	}
	
	public void OnModify_TeamID(SecureVariable.SecureVar<int> value)
	{
		// A negative team id shows obj_Fire and hides obj_State. Zero or more does the reverse.
		if(value.Value < 0)
		{
			obj_Fire.SetActive(true);
			obj_State.SetActive(false);
		}
		else
		{
			obj_Fire.SetActive(false);
			obj_State.SetActive(true);
		}
		
	}
	
	public void OnClickRebirth ()
	{
		if(curHero == null)	return;
		int AppployStars = Singleton<CSVDataManager>.instance.GetRebirthPrice(curHero.enhance.Value);

		// When the diamonds cover the price, the dialogue calls Response_HeroResurrect(bool) on
		// this gameObject by name. Otherwise the shop dialogue is shown instead.
		if(Singleton<TheLog_DataManager>.instance.HasDiamond(AppployStars))
		{
			// open check dialogue.
			DialogueParameter DP = new DialogueParameter();
			DP.type = DIALOGUE_TYPE.YES_OR_NO;
			DP.target = this.gameObject;
			DP.spriteName = "icon_border";
			DP.message = Singleton<LocalizeSystem>.instance.GetSystemText("Text_Hero_ResurrectDesc");
			DP.methodName = "Response_HeroResurrect";
			PopUpDialogue.instance.AddDialogueParameter(DP);
		}
		else
		{
			// shorten diamond.
			PopUpDialogue.instance.AddDialogueParameter(PopUpDialogue.instance.DP_NED_SHOP);
		}
	}

	/// <summary>
	/// A yes answer sends the resurrect request, with the Result overload as its callback. A no
	/// answer does nothing.
	/// </summary>
	public void Response_HeroResurrect(bool bflag)
	{
		if(bflag)
		{
			// Send
			LogNetworkController.instance.HeroResurrect(curHero.UID.Value, Response_HeroResurrect);
		}
	}

	public void Response_HeroResurrect(Result data)
	{
		// A result of 0 counts as success and requests the hero and the player data again. Any
		// other code shows a failure message.
		if(data.response.result == 0)
		{
			Singleton<TheLog_DataManager>.instance.Request_GetHero(curHero.UID.Value);
			Singleton<TheLog_DataManager>.instance.Request_GetUserPlayerData();
		}
		else
		{
			DialogueParameter DP = new DialogueParameter();
			DP.type = DIALOGUE_TYPE.CONFIRM_ONLY;
			DP.spriteName = "icon_border";
			DP.message = Singleton <LocalizeSystem>.instance.GetSystemText("Msg_HeroRebirth_Failed");
			PopUpDialogue.instance.AddDialogueParameter(DP);

		}
	}

	public void OnClickTraining()
	{
		// Passes curUID as it stands, which is -1 if nothing is selected.
		popUpTraining.OnSelectHero (curUID);
	}
	
	public void OnClickFire ()
	{
		DialogueParameter DP = new DialogueParameter();
		DP.type = DIALOGUE_TYPE.YES_OR_NO;
		DP.target = this.gameObject;
		DP.spriteName = "icon_fire";
		DP.message = Singleton<LocalizeSystem>.instance.GetSystemText ("Msg_Desc_HeroFire");
		DP.methodName = "Fire";
		PopUpDialogue.instance.AddDialogueParameter(DP);
	}

	/// <summary>
	/// Runs from the yes/no dialogue opened by OnClickFire. The hero list decides whether the hero
	/// may be removed before any request is sent.
	/// </summary>
	public void Fire(bool flag)
	{
		if(flag)
		{
			if(!Singleton<TheLog_DataManager>.instance.Data_HeroList.IsRemovable(curUID)) 
			{
				DialogueParameter DP = new DialogueParameter();
				DP.type = DIALOGUE_TYPE.CONFIRM_ONLY;
				DP.spriteName = "icon_fire";
				DP.message = Singleton<LocalizeSystem>.instance.GetSystemText("Msg_Desc_HeroNotFire");
				PopUpDialogue.instance.AddDialogueParameter(DP);
			}
			else 
			{
				List<int> uids = new List<int>();
				uids.Add(curUID);
				LogNetworkController.instance.RemoveHero(uids, Result_RemoveHero);
			}
		}
	}

	public void Result_RemoveHero(IntegerList data)
	{
		if(data.response.result == 0)
		{
			// Removes the uids returned in the response rather than curUID. It then closes the
			// panel, which also clears the highlight and curUID.
			Singleton<TheLog_DataManager>.instance.Data_HeroList.RemoveHeroes(data.values);

			Singleton<SoundPool>.instance.PlayAudio(Singleton<SoundPool>.instance.snd_hero_fire);
			Close_Panel ();
		}
		else
		{
			DialogueParameter DP = new DialogueParameter();
			DP.type = DIALOGUE_TYPE.CONFIRM_ONLY;
			DP.spriteName = "icon_fire";
			DP.message = Singleton<LocalizeSystem>.instance.GetSystemText("Msg_Desc_HeroNotFire");
			PopUpDialogue.instance.AddDialogueParameter(DP);
		}
	}

	public void OnClick_SkillOptionInfo ()
	{
		// Creates a new info popup on each click and hands it the current hero.
		GameObject clone = Instantiate (skilloptioninfoprefab) as GameObject;
		Popup_HeroSkillOptionInfo info = clone.GetComponent<Popup_HeroSkillOptionInfo>();
		info.Setting(curHero);
	}

	public void OnClick_BtnLock ()
	{
		if(curHero == null)	return;

		// Sends the opposite of the current lock state, so each click toggles it.
		if(curHero.locked == true)
		{
			List<int> uids = new List<int>();
			uids.Add(curHero.UID.Value);
			LogNetworkController.instance.UnLockHero(uids, Response_HeroUnLock);
		}
		else
		{
			List<int> uids = new List<int>();
			uids.Add(curHero.UID.Value);
			LogNetworkController.instance.LockHero(uids, Response_HeroLock);
		}
	}

	public void Response_HeroLock (IntegerList datas)
	{
		// Sets the lock on every returned uid that is still found. Heroes that are not found are
		// skipped.
		if(datas.response.result == 0)
		{
			for(int i=0, icount=datas.values.Count; i<icount; ++i)
			{
				Hero hero = Singleton<TheLog_DataManager>.instance.GetHeroData(datas.values[i]);
				if(hero != null)
				{
					hero.HeroLockValue(true);
				}
			}
		}
	}

	public void Response_HeroUnLock (IntegerList datas)
	{
		// Mirrors Response_HeroLock, but clears the lock instead of setting it.
		if(datas.response.result == 0)
		{
			for(int i=0, icount=datas.values.Count; i<icount; ++i)
			{
				Hero hero = Singleton<TheLog_DataManager>.instance.GetHeroData(datas.values[i]);
				if(hero != null)
				{
					hero.HeroLockValue(false);
				}
			}
		}
	}
}
