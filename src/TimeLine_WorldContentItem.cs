/*
 * Renders one shared world-timeline entry and handles its like and attack buttons.
 * Setting_WorldTimeline stores the event and its time, then Set_WorldTimeLineData parses two JSON
 * strings and fills the inherited labels and images. The button handlers check local
 * preconditions, then send a network request keyed by curEvent.issuedAt. The result callbacks copy
 * the server's updated fields back into curEvent and refresh the like count or redraw the entry.
 * The attack cooldown timestamp is static, so all items share it.
 */
using System;
using System.Collections.Generic;
using LitJson;
using UnityEngine;
using SA.Common.Pattern;

using Log_ProtoBuf_Data;
public class TimeLine_WorldContentItem : TimeLine_ContentItem
{
	/// <summary>
	/// Event this item shows; its issuedAt is the key sent with like and attack requests.
	/// </summary>
	public TimelineEvent curEvent;

	public Symbol symbol_SharedUser;
	public UILabel lbl_SharedUserInfo;
	public UILabel lbl_SharedTime;
	public UIButton btn_attack;

	public UIButton btn_like;
	public UISprite spr_like;
	public UILabel lbl_like;

	private TimeLine_World tlWorld;
	/// <summary>
	/// Looked up once with FindObjectOfType and cached; stays null when the scene has no
	/// TimeLine_World.
	/// </summary>
	private TimeLine_World TLWorld {
		get {
			if(tlWorld==null) {
				tlWorld = UnityEngine.Object.FindObjectOfType<TimeLine_World>();
			}
			return tlWorld;
		}
	}

	/// <summary>
	/// Layout is recalculated by the owning TimeLine_World rather than by the item itself; does
	/// nothing without one.
	/// </summary>
	public override void UpdateHeight()
	{
		if(TLWorld!=null) TLWorld.ReCalculatePosition();
	}

	/// <summary>
	/// Set only after a successful attack, so refused or failed attacks do not start the cooldown.
	/// </summary>
	private static long LastAttackTime = 0;
	public void OnClickAttack()
	{
		// 600000000 ticks of 100 ns is 60 seconds, e.g. a retry 45 s after the last success shows
		// the wait message.
		if (DateTime.UtcNow.Ticks - LastAttackTime < 600000000)
		{
			DialogueParameter dp = new DialogueParameter();
			dp.type = DIALOGUE_TYPE.CONFIRM_ONLY;
			dp.spriteName = "icon_border";
			dp.message = (Singleton<LocalizeSystem>.instance.GetSystemText("Msg_Desc_TimelineAttackTime"));
			PopUpDialogue.instance.AddDialogueParameter(dp);
			return;
		}
		// Blocked only when both hold: eviltitle below 3 and no item 101 owned; eviltitle 3 or
		// more needs no item.
		if(TheLog_DataManager.instance.Data_UserInfo.eviltitle.Value<3 && !TheLog_DataManager.instance.Data_UserInfo.HasItem(101, 1)) {
			DialogueParameter dp = new DialogueParameter();
			dp.type = DIALOGUE_TYPE.CONFIRM_ONLY;
			dp.spriteName = "icon_border";
			dp.message = (Singleton<LocalizeSystem>.instance.GetSystemText("Msg_Desc_NeedItem_AttackPermit"));
			PopUpDialogue.instance.AddDialogueParameter(dp);
			return;
		}
		LogNetworkController.instance.Timeline_Attack(curEvent.issuedAt, Result_Timeline_Attack);
	}

	public void OnClickLike()
	{
		// The 10000-gold check is local only; with too little gold the shop opens and no request
		// is sent.
		if(!TheLog_DataManager.instance.HasGold(10000)) {
			PopUpDialogue.instance.MoveToNegShop();
			return;
		}
		LogNetworkController.instance.Timeline_Like(curEvent.issuedAt, Result_Timeline_Like);
	}

	#region Result Method
	private void Result_Timeline_Like(TimelineEvent data)
	{
		// Result codes other than 0 and -1 are ignored without feedback.
		if(data.response.result==0) {
			curEvent.issuedAt = data.issuedAt;
			curEvent.eventDesc = data.eventDesc;
			curEvent.customDesc = data.customDesc;
			curEvent.likes = data.likes;
			lbl_like.text = data.likes.Count.ToString("n0");
			ControlLikeSprite(data.likes);
			SoundPool.instance.PlayAudio(SoundPool.instance.snd_drag_pop);
			// Player data is requested again after a successful like so client-side values match
			// the server.
			TheLog_DataManager.instance.Request_GetUserPlayerData(true);
		}
		else if(data.response.result==-1) {
			DialogueParameter dp = new DialogueParameter();
			dp.type = DIALOGUE_TYPE.CONFIRM_ONLY;
			dp.spriteName = "icon_border";
			dp.message = (Singleton<LocalizeSystem>.instance.GetSystemText("Msg_Desc_AlreadyLike"));
			PopUpDialogue.instance.AddDialogueParameter(dp);
		}
	}

	private void Result_Timeline_Attack(TimelineEvent data)
	{
		if(data.response.result==0) {
			LastAttackTime = DateTime.UtcNow.Ticks;
			// Item 101 is taken only under the same eviltitle condition that required it in
			// OnClickAttack.
			if(TheLog_DataManager.instance.Data_UserInfo.eviltitle.Value<3) {
				TheLog_DataManager.instance.Data_UserInfo.AddItem(101, -1);
			}
			curEvent.issuedAt = data.issuedAt;
			curEvent.eventDesc = data.eventDesc;
			curEvent.customDesc = data.customDesc;
			curEvent.likes = data.likes;
			// Redraws the whole entry from the descriptions the server returned.
			Set_WorldTimeLineData(curEvent.eventDesc, curEvent.customDesc);
			GooglePlayManager.Instance.UnlockAchievementById(LogAchievements.WTL_PVP_ATK);
		}
		else if(data.response.result==-2) {
			DialogueParameter dp = new DialogueParameter();
			dp.type = DIALOGUE_TYPE.CONFIRM_ONLY;
			dp.spriteName = "icon_border";
			dp.message = (Singleton<LocalizeSystem>.instance.GetSystemText("Msg_Desc_CantTimelineAttack"));
			PopUpDialogue.instance.AddDialogueParameter(dp);
		}
		else if(data.response.result==-3) {
			DialogueParameter dp = new DialogueParameter();
			dp.type = DIALOGUE_TYPE.CONFIRM_ONLY;
			dp.spriteName = "icon_border";
			dp.message = (Singleton<LocalizeSystem>.instance.GetSystemText("Msg_Desc_CantTimelineAttackHero"));
			PopUpDialogue.instance.AddDialogueParameter(dp);
		}
	}
	#endregion

	#region Setting Method
	/// <summary>
	/// Five trend arrows ordered from down to up; indexed by enemyCond and ownerCond, so those must
	/// be 0 to 4.
	/// </summary>
	private static readonly string[] CondMark = new string[5] { "[2175FFFF][b]↓[/b][-]", "[2175FFFF][b]↘[/b][-]", "[08FF00FF][b]→[/b][-]", "[FF0000FF][b]↗[/b][-]", "[FF0000FF][b]↑[/b][-]" };
	/// <summary>
	/// The item's index is stored in the inherited curindex; the time label is converted from UTC
	/// to the device's local time.
	/// </summary>
	public void Setting_WorldTimeline(Log_ProtoBuf_Data.TimelineEvent curevent, int index, string jsondata, string customDescData)
	{
		curEvent = curevent; // 이거 잘못하면 null만들 수 있음!
		var issDate = QualalinLibrary.JavaToCSharpUTC(curevent.issuedAt);
		curindex = index;
		lbl_SharedTime.text = issDate.ToLocalTime().ToString();
		Set_WorldTimeLineData(jsondata, customDescData);
	}

	/// <summary>
	/// Parses jsondata for display fields and customDescData for memo and battle details. Any
	/// exception is logged and drawing stops midway. parentWidget.alpha is set to 1 only on full
	/// success, so a failed parse leaves the alpha unchanged.
	/// </summary>
	public void Set_WorldTimeLineData(string jsondata, string customDescData)
	{
		try {
			JsonReader reader = new JsonReader(jsondata);
			TheLogData.WorldTimeLineJsonData curJsonData = JsonMapper.ToObject<TheLogData.WorldTimeLineJsonData>(reader);

			JsonReader descReader = new JsonReader(customDescData);
			Log_ProtoBuf_Data.CustomDesc curCustomDesc = JsonMapper.ToObject<Log_ProtoBuf_Data.CustomDesc>(descReader);

			lbl_SharedUserInfo.text = string.Format(Singleton<LocalizeSystem>.instance.GetSystemText("Msg_Desc_WhoShareToWorldTL"), curJsonData.nickname);
			symbol_SharedUser.SetSymbol(curJsonData.mainsymbol.fg, curJsonData.mainsymbol.bg);

			lb_Name.text = curJsonData.name;
			lb_Team.text = curJsonData.team;
			lb_DateTime.text = curJsonData.datetime;
			// Shown by default; only the custom branch hides it again.
			btn_attack.gameObject.SetActive(true);

			// Supplies an empty likes list so the count and sprite code below also works before
			// any event was assigned.
			if(curEvent == null) {
				curEvent = new TimelineEvent();
				curEvent.likes = new List<int>();
			}
			else if(curEvent.likes == null) {
				curEvent.likes = new List<int>();
			}

			// Custom posts use the memo itself as the body, surrounded by blank lines, and cannot
			// be attacked.
			if (curJsonData.sender == "custom") {
				symbol.gameObject.SetActive(true);
				npcimg.gameObject.SetActive(false);
				character.gameObject.SetActive(false);

				symbol.SetSymbol(curJsonData.symbol.fg, curJsonData.symbol.bg);
				lb_Tag.text = curJsonData.tag;
				lb_Desc.text = string.Format("\n{0}\n\n", curCustomDesc.memo);

				lbl_like.text = curEvent.likes.Count.ToString("n0");
				ControlLikeSprite(curEvent.likes);
				btn_attack.gameObject.SetActive(false);
			}
			else if (curJsonData.sender == "player") {
				// 유저 유닛인 경우!
				symbol.gameObject.SetActive(true);
				npcimg.gameObject.SetActive(false);
				character.gameObject.SetActive(false);

				symbol.SetSymbol(curJsonData.symbol.fg, curJsonData.symbol.bg);
				lb_Tag.text = curJsonData.tag;
				lb_Desc.text = curJsonData.desc;
				lb_Desc.text += "\n\n";

				lbl_like.text = curEvent.likes.Count.ToString("n0");
				ControlLikeSprite(curEvent.likes);
			}
			else if (curJsonData.sender == "hero" || curJsonData.sender == "recruit") {
				symbol.gameObject.SetActive(false);
				npcimg.gameObject.SetActive(false);
				character.gameObject.SetActive(true);

				// 캐릭터의 외형을 설정한다.
				Dictionary<TheLogData.Character_Parts, string> charParts = new Dictionary<TheLogData.Character_Parts, string>();
				charParts.Add(TheLogData.Character_Parts.Parts_Head, curJsonData.chracter.head);
				charParts.Add(TheLogData.Character_Parts.Parts_HeadBack, curJsonData.chracter.headback);
				charParts.Add(TheLogData.Character_Parts.Parts_Mid, curJsonData.chracter.top);
				charParts.Add(TheLogData.Character_Parts.Parts_Bottom, curJsonData.chracter.bottom);
				charParts.Add(TheLogData.Character_Parts.Parts_ETC, curJsonData.chracter.etc);

				character.SetCharacterImage(charParts);

				lb_Tag.text = curJsonData.tag;
				lb_Desc.text = curJsonData.desc;
				lb_Desc.text += "\n\n";

				lbl_like.text = curEvent.likes.Count.ToString("n0");
				ControlLikeSprite(curEvent.likes);
			}
			else {
				symbol.gameObject.SetActive(false);
				npcimg.gameObject.SetActive(true);
				character.gameObject.SetActive(false);

				npcimg.spriteName = curJsonData.npcimg;
				lb_Tag.text = curJsonData.tag;
				lb_Desc.text = curJsonData.desc;
				lb_Desc.text += "\n\n";

				lbl_like.text = curEvent.likes.Count.ToString("n0");
				ControlLikeSprite(curEvent.likes);
			}

			// Custom posts already show their memo as the body, so it is appended only for other
			// senders.
			if(curCustomDesc.memo != null && !curCustomDesc.memo.Equals(string.Empty) && curJsonData.sender != "custom") {
				lb_Desc.text += string.Format(Singleton<LocalizeSystem>.instance.GetSystemText("Msg_Desc_WhosHomingPigeon"), curCustomDesc.ownerNick, curCustomDesc.memo);
			}
			if(curCustomDesc.battleStat != null) {
				// An out-of-range cond value throws here and is caught below.
				string enemyTrend = string.Format("({0})", CondMark[curCustomDesc.enemyCond]);
				string ownerTrend = string.Format("({0})", CondMark[curCustomDesc.ownerCond]);
				// Only "win" and "lose" add text; any other battleStat adds nothing.
				if(curCustomDesc.battleStat.Equals("win")) {
					lb_Desc.text += string.Format(Singleton<LocalizeSystem>.instance.GetSystemText("Msg_Desc_WhoSuccessDefence"), curCustomDesc.ownerNick, curCustomDesc.enemyNick);
					lb_Desc.text += string.Format(Singleton<LocalizeSystem>.instance.GetSystemText("Msg_Desc_WhoVersusWho"),
						curCustomDesc.ownerNick, (curCustomDesc.ownerPower.ToString("n0") + ownerTrend), curCustomDesc.enemyNick, curCustomDesc.enemyPower.ToString("n0") + enemyTrend);
				}
				else if(curCustomDesc.battleStat.Equals("lose")) {
					lb_Desc.text += string.Format(Singleton<LocalizeSystem>.instance.GetSystemText("Msg_Desc_WhoFailDefence"), curCustomDesc.ownerNick, curCustomDesc.enemyNick);
					lb_Desc.text += string.Format(Singleton<LocalizeSystem>.instance.GetSystemText("Msg_Desc_WhoVersusWho"),
	curCustomDesc.ownerNick, (curCustomDesc.ownerPower.ToString("n0") + ownerTrend), curCustomDesc.enemyNick, curCustomDesc.enemyPower.ToString("n0") + enemyTrend);
				}
			}

			// Both "0" and empty mean no info image; the background is collapsed by scaling Y to 0
			// instead of being deactivated.
			if (curJsonData.infoimg != "0" && curJsonData.infoimg != string.Empty) {
				spr_InfoImg.spriteName = curJsonData.infoimg;
				spr_InfoImg_bg.transform.localScale = new Vector3(1f, 1f, 1f);
			}
			else {
				spr_InfoImg_bg.transform.localScale = new Vector3(1f, 0f, 1f);
			}

			if (curJsonData.itemimg != string.Empty) {
				spr_Item.spriteName = curJsonData.itemimg;
				spr_Item_bg.transform.localScale = new Vector3(1f, 1f, 1f);
			}
			else {
				// The item background collapses horizontally, where the info image collapses
				// vertically.
				spr_Item_bg.transform.localScale = new Vector3(0f, 1f, 1f);
			}
			parentWidget.alpha = 1f;
		}
		catch( Exception e ) {
			Debug.LogException(e);
		}
	}

	/// <summary>
	/// Tints the like sprite red when the current user's id is in the likes list, otherwise white.
	/// </summary>
	public void ControlLikeSprite(List<int> list)
	{
		spr_like.color = list.Contains(TheLog_DataManager.instance.Data_UserInfo.id.Value) ? new Color32(0xff, 0x43, 0x43, 0xff) : new Color32(0xff, 0xff, 0xff, 0xff);
	}
	#endregion
}
