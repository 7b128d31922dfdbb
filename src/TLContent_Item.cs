/*
 * Fills one timeline row from either a local timeline entry (SetTimelineData) or a shared
 * world-timeline event (Setting_WorldTimeline), and hands the display work to the child TLObj_*
 * parts. When a row is given a higher index, it first settles the unpaid reward of the entry it
 * held (PlayerCompensation). That reward goes to gold, diamonds, items, artifacts, honor, evil,
 * title and ship data through TheLog_DataManager. Vote, like, attack and upload taps send requests
 * through LogNetworkController, and their callbacks restore or redraw the row. LateUpdate watches
 * tlSize and calls resizeFunc when the height changes, and the share methods capture the screen in
 * a coroutine before opening a share intent.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Log_ProtoBuf_Data;
using ProtoBuf;

public class TLContent_Item : MonoBehaviour {

	/// <summary>
	/// -1 means no entry is held yet. Any real index of 0 or more is larger, so the first
	/// SetTimelineData calls PlayerCompensation, which returns at once because cur_TimelineData is
	/// still null.
	/// </summary>
	private int cur_TimelineIndex = -1;
	/// <summary>
	/// The entry now shown. It is also the entry PlayerCompensation settles just before
	/// SetTimelineData replaces it.
	/// </summary>
	private TheLogData.TimelineData cur_TimelineData;

	public TLObj_BasicInfo tlobj_basicinfo;
	public TLObj_Title tlobj_title;
	public TLObj_Cutscene tlobj_cutscene;
	public TLObj_WorldInfo tlobj_worldinfo;
	public TLObj_SelectBtns tlobj_selectbtns;
	public TLObj_Etc tlobj_etc;

	/// <summary>
	/// Its height is the row height. GetHeight copies this height onto the row's own UIWidget each
	/// time it is called.
	/// </summary>
	public UIWidget tlSize;
	/// <summary>
	/// Run by UpdateHeight when the row height changes. When it is null, height changes are only
	/// recorded.
	/// </summary>
	public System.Action resizeFunc = null;

	TimeLineManager tlmanager = null;
	UIWidget curwidget = null;
	/// <summary>
	/// Starts at 0, so the first frame with a nonzero height counts as a change and fires
	/// UpdateHeight.
	/// </summary>
	int prevHeight = 0;

	/// <summary>
	/// Resolved once and cached. Every later access reuses the stored manager.
	/// </summary>
	private TimeLineManager TLManager{
		get{
			if(tlmanager == null){
				// Through GameProc, as a row may be drawn while another tab shows and FindObjectOfType
				// finds no inactive TimeLineManager.
				tlmanager = FindObjectOfType<GameProc>().TLMng;
			}
			return tlmanager;
		}
	}
	
	private UIWidget CurWidget{
		get{
			if(curwidget == null){
				curwidget = GetComponent<UIWidget>();
			}
			return curwidget;
		}
	}

	/// <summary>
	/// Compares heights once per frame. For example, if prevHeight is 120 and tlSize grows to 180,
	/// UpdateHeight runs once, prevHeight becomes 180, and nothing more fires until the height
	/// changes again. Each GetHeight call also writes the widget height.
	/// </summary>
	private void LateUpdate(){
		
		if(prevHeight != GetHeight()){
			UpdateHeight();
			prevHeight = GetHeight();
		}
	}	

	/// <summary>
	/// Virtual, so a subclass can replace the plain resizeFunc call.
	/// </summary>
	public virtual void UpdateHeight(){
		if(resizeFunc != null){
			resizeFunc();
		}
	}


	///
	/// 타임라인이 벗어났을때 처리합니다...
	///
	public void HideItem(){
		// Only the alpha changes; the object stays active and keeps its data. SetTimelineData and
		// Set_WorldTimeLineData set alpha back to 1.
		CurWidget.alpha = 0;
	}

	
	public int GetHeight(){
		// Side effect: every height query resizes this row's widget to match tlSize.
		CurWidget.height = tlSize.height;

		return tlSize.height;
	}

	public int GetIndex(){
		return cur_TimelineIndex;
	}
	


	///
	///	Content 초기화
	///
	public void Blank(){
		// tlobj_title is optional and null-checked here and in SetTimelineData; the other parts
		// are used without checks.
		tlobj_basicinfo.Blank();
		if(tlobj_title != null){
			tlobj_title.Blank();
		}
		tlobj_worldinfo.Blank();
		tlobj_selectbtns.Blank();
		tlobj_cutscene.Blank();
		tlobj_etc.Blank();
	}

	private void OnEnable()
	{
		// Reapplies the vote buttons from the stored entry each time the row is enabled. A vote
		// state of -1 is treated as "no vote", so the buttons stay blank.
		if(cur_TimelineData != null && cur_TimelineData.GetVoteState() != -1){
			tlobj_selectbtns.SetButtons(cur_TimelineData.eventID, cur_TimelineData.selectVote);
		}
	}

	///
	///	Timeline Content Setting.
	///		자신의 인덱스값 또한 설정되어야 합니다.
	public void SetTimelineData(TheLogData.TimelineData data, int index){

		// Clears everything first so text, images or buttons from the previous entry do not carry
		// over to this one.
		Blank();
		CurWidget.alpha = 1;
		// Settlement uses the old cur_TimelineData, so it must run before the assignment below. If
		// the row held index 3 and now gets 5, entry 3 is settled; if it gets 2 or 3, nothing is
		// settled.
		if(cur_TimelineIndex < index){
			PlayerCompensation();
		}		

		cur_TimelineData = data;
		cur_TimelineIndex = index;
		
		if(tlobj_title != null){
			tlobj_title.Setting(cur_TimelineData.eventID);
		}

		tlobj_basicinfo.SetDateTime(cur_TimelineData.GetDateTime());
		tlobj_basicinfo.SetDescription(cur_TimelineData.GetTag(), cur_TimelineData.GetDescription());
		tlobj_basicinfo.SetEarnItem(cur_TimelineData.result_item, cur_TimelineData.result_itemqty);

		// Chooses the profile picture. Any type not listed falls back to the NPC profile.
		switch(cur_TimelineData.GetProfileType())
		{
			case TIMELINE_PROFILETYPE.character:
				tlobj_basicinfo.SetProfile_Character(cur_TimelineData.character_parts);
				break;
			case TIMELINE_PROFILETYPE.npc:
				tlobj_basicinfo.SetProfile_Npc(cur_TimelineData.GetNpcId());
				break;
			case TIMELINE_PROFILETYPE.symbol:
				// Symbol profiles show the current user's own symbol, not data from the entry.
				tlobj_basicinfo.SetProfile_Symbol(TheLog_DataManager.instance.Data_UserInfo.symbol_fg_id.Value, TheLog_DataManager.instance.Data_UserInfo.symbol_bg_id.Value);
				break;
			default:
				tlobj_basicinfo.SetProfile_Npc(cur_TimelineData.GetNpcId());
				break;
		}

		tlobj_basicinfo.SetSenderInfo(cur_TimelineData.GetSenderName(), cur_TimelineData.GetSubSenderName());
		tlobj_cutscene.SetCutscene(cur_TimelineData.infoImage);
		
		if(cur_TimelineData.GetVoteState() != -1){
			tlobj_selectbtns.SetButtons(cur_TimelineData.eventID, cur_TimelineData.selectVote);
		}

		// The share button appears only for tier 4 and above. The shareworld flag is passed along
		// with it.
		if(cur_TimelineData.tier >= 4) {
			tlobj_etc.Show(TLObj_Etc.BUTTONFLAG.share, cur_TimelineData.shareworld);
		}
	}

	///
	/// 보상처리가 안된경우 보상을 내립니다...
	public void PlayerCompensation(){
		
		//1. 이벤트 isProceed가 0이면 실행, 
		//   data가 널이면 실행하지 않음.
		if(cur_TimelineData== null || cur_TimelineData.isProceed == true)
		{
			return;
		}

		// The rewards are read into locals before ProceedData is called, and these copies are what
		// get applied below.
		long gold = cur_TimelineData.result_gold;
		int honor = cur_TimelineData.result_honor;
		int evil = cur_TimelineData.result_evil;
		int title = cur_TimelineData.result_title;
		long reqt = cur_TimelineData.result_diamond;
		
		//2. 데이터를 처리하여 실행.
		cur_TimelineData.ProceedData();				


		//3, 데이터가 발제자가 몬스터인경우 => 채용한 캐릭터가 없음
		if(cur_TimelineData.sender != "hero")
		{			
			//3-1. 선장 공백의 경우 모험대에 대한 결과물을 업데이트 해준다.
			if(cur_TimelineData.sender == "adv"){
				TLManager.adventureMode.Adv_Compensation(cur_TimelineData);
				// Adventure entries are settled entirely by the adventure mode; honor, evil,
				// title, ship and vote handling below are skipped for them.
				return;
			}
			
			if(cur_TimelineData.sender == "sailback"){
				SoundPool.instance.PlayAudio(SoundPool.instance.snd_team_container);
			}
			//3-3. 특별한 케이스인경우(이펙트를 보여줌) => 우선은 배송임무.. 나중에 다른 것도 처리될수있음.
			if(cur_TimelineData.sender == "delivery"){
				QualalinGraphics.instance.ShowEffect(cur_TimelineData.effectId);
			}
			// A positive gate result cancels the gold grant. result_gold is still passed unchanged
			// to AddTimelineResult further down.
			if(cur_TimelineData.result_gate > 0){
				gold = 0;
			}

			//골드 획득시
			if(gold != 0){
				// Whether DecreaseGold runs depends only on UpdateGold returning false; the same
				// amount is passed to it. Diamonds below follow the same pattern.
				if(TheLog_DataManager.instance.UpdateGold(gold) == false)
					TheLog_DataManager.instance.DecreaseGold(gold);
			}
			//다이아 획득
			if(reqt != 0){
				if(TheLog_DataManager.instance.UpdateDiamond(reqt) == false)
					TheLog_DataManager.instance.DecreaseDiamond(reqt);
			}

			//아이템 획득
			itemTable.Row reward_item = CSVDataManager.instance.GetItemInfo(cur_TimelineData.result_item);
			// The item is granted only when its id is found in the item table. Artifacts below are
			// checked against the artifact table in the same way.
			if(reward_item != null){
				TheLog_DataManager.instance.Data_UserInfo.AddItem(cur_TimelineData.result_item, cur_TimelineData.result_itemqty);
				SoundPool.instance.PlayAudio(SoundPool.instance.snd_timeline_get);
			}

			//유물 획득
			artifactTable.Row artifact_item = CSVDataManager.instance.GetArtifactInfo(cur_TimelineData.result_artifact);
			if(artifact_item != null){
				TheLog_DataManager.instance.Data_UserInfo.AddArtifact(cur_TimelineData.result_artifact, cur_TimelineData.result_artifact_grade);
				SoundPool.instance.PlayAudio(SoundPool.instance.snd_timeline_get);
			}

			//타임라인 획득 결과.
			TLManager.AddTimelineResult(
				cur_TimelineData.result_gold,
				cur_TimelineData.result_item,
				cur_TimelineData.result_itemqty,
				cur_TimelineData.result_artifact,
				cur_TimelineData.result_artifact_grade,
				cur_TimelineData.result_sailbackid );
		}
		

		//명성 획득
		if(honor != 0){
			// Honor, evil and title apply to every sender except "adv", including "hero".
			TheLog_DataManager.instance.UpdateHonor(honor);
		}

		//오명 획득
		if(evil != 0){
			TheLog_DataManager.instance.UpdateEvil(evil);
		}		

		//칭호 획득
		if(title != 0){						
			TheLog_DataManager.instance.UpdateTitle(title);			
		}

		// The loot sound plays only for a positive evil gain, not for a loss.
		if(evil > 0){
			SoundPool.instance.PlayAudio(SoundPool.instance.snd_timeline_loot);
		}

		// Any nonzero ship HP result re-requests the team's ship, if the team is found. The repair
		// sound plays only when the value is positive.
		if(cur_TimelineData.result_shiphp != 0){
			//쉽 내구도 소모처리
			TheLogData.Team teamdata = TheLog_DataManager.instance.GetTeamData(cur_TimelineData.teamid);
			if(teamdata != null){
				TheLog_DataManager.instance.Request_GetShip(teamdata.shipid, false);
			}
			
			//쉽 내구도 회복 사운드
			if(cur_TimelineData.result_shiphp > 0){
				SoundPool.instance.PlayAudio(SoundPool.instance.snd_ship_repair);
			}			
		}
		
		// The vote sound plays for either vote kind (1 or 2) only while no answer has been chosen
		// (selectVote 0).
		if(cur_TimelineData.isVote == 1 || cur_TimelineData.isVote == 2)
		{
			if(cur_TimelineData.selectVote == 0){
				SoundPool.instance.PlayAudio(SoundPool.instance.snd_timeline_vote);
			}
		}
		// A positive gate result also refreshes the adventure status.
		if(cur_TimelineData.result_gate > 0){
			TLManager.adventureManager.Request_AdventureStatus();
		}

		// Runs at the end of every path except the early returns.
		TLManager.UpdateTimeLineNotifier();
	}

	public void RefreshSelectBtn(){

	}


	/// <summary>
	/// Works only while the vote state is 0. The choice is applied to the buttons before the server
	/// answers, and the response callbacks reset it to 0 on failure. A team vote (isVote 2) sends
	/// teamid as voteId; otherwise vote_ID is sent.
	/// </summary>
	public void OnClick_AnswerButton(int num){
		if(cur_TimelineData.GetVoteState() == 0){
			cur_TimelineData.selectVote = num;
			tlobj_selectbtns.SetButtons(cur_TimelineData.eventID, num);

			Log_ProtoBuf_Data.VoteParam param = new Log_ProtoBuf_Data.VoteParam();
			param.vote = num;

			if(cur_TimelineData.isVote == 2){
				param.voteId = cur_TimelineData.teamid;
				LogNetworkController.instance.Timeline_TeamVote(param,
				                                                Response_TimelineTeamVote,
				                                                Response_TimelineVoteError);
			}
			else {	
				param.voteId = cur_TimelineData.vote_ID;
				// For an entry with an advertise result, answer 1 also plays a reward video if a
				// Log_AD_Mediation exists. The same vote request is sent in both branches.
				if(cur_TimelineData.result_advertise != 0 && num == 1){
					Log_AD_Mediation ad = FindObjectOfType<Log_AD_Mediation>();
					if(ad != null){
						ad.PlayRewardVideo();
					}
					LogNetworkController.instance.Timeline_Vote(param,
					                                            Response_TimelineVote,
					                                            Response_TimelineVoteError);
				}else{
					LogNetworkController.instance.Timeline_Vote(param,
					                                            Response_TimelineVote,
					                                            Response_TimelineVoteError);
				}
			}
			SoundPool.instance.PlayAudio(SoundPool.instance.snd_timeline_yes);
		}
	}
	

	/// <summary>
	/// Result 0 keeps the chosen answer. A result of -1 clears it and shows a notice, and any other
	/// result clears it and shows the network error dialog.
	/// </summary>
	private void Response_TimelineTeamVote(Int32Value data){
		if(data.response.result == 0)//성공시
		{
		}
		else if(data.response.result == -1){	// 투표가 없음.

			cur_TimelineData.selectVote = 0;
			tlobj_selectbtns.SetButtons(cur_TimelineData.eventID, 0);

			DialogueParameter d = new DialogueParameter();
			d.type = DIALOGUE_TYPE.CONFIRM_ONLY;
			d.spriteName = "icon_border";
			d.message = LocalizeSystem.instance.GetSystemText("Msg_Desc_Adv_ChainIsNull");
			PopUpDialogue.instance.AddDialogueParameter(d);
			return;

		}else{
			cur_TimelineData.selectVote = 0;
			tlobj_selectbtns.SetButtons(cur_TimelineData.eventID, 0);
			PopUpDialogue.instance.NetworkError();
		}
	}


	/// <summary>
	/// Called on a transport failure. It clears the optimistic choice and skips the reset if the
	/// row holds no entry.
	/// </summary>
	private void Response_TimelineVoteError(string data)
	{
		if(cur_TimelineData == null)return;
		cur_TimelineData.selectVote = 0;
		tlobj_selectbtns.SetButtons(cur_TimelineData.eventID, 0);
	}

	/// <summary>
	/// Same outcomes as the team vote response, for regular votes.
	/// </summary>
	private void Response_TimelineVote(Int32Value data){
		if(data.response.result == 0)//성공시
		{
		}
		else if(data.response.result == -1){	// 투표가 없음.

			cur_TimelineData.selectVote = 0;
			tlobj_selectbtns.SetButtons(cur_TimelineData.eventID, 0);

			DialogueParameter d = new DialogueParameter();
			d.type = DIALOGUE_TYPE.CONFIRM_ONLY;
			d.spriteName = "icon_border";
			d.message = LocalizeSystem.instance.GetSystemText("Msg_Desc_Adv_ChainIsNull");
			PopUpDialogue.instance.AddDialogueParameter(d);
			return;

		}else{
			cur_TimelineData.selectVote = 0;
			tlobj_selectbtns.SetButtons(cur_TimelineData.eventID, 0);
			PopUpDialogue.instance.NetworkError();
		}
	}


	///
	///	월드 타임라인 셋팅
	///
	public void Setting_WorldTimeline(Log_ProtoBuf_Data.TimelineEvent curevent, int index, string jsondata, string customDescData){
		// World rows skip reward settlement. Set_WorldTimeLineData sets the alpha and draws the
		// content.
		Blank();			
		worldevent = curevent;
		cur_TimelineIndex = index;

		Set_WorldTimeLineData(jsondata, customDescData);
	}

	/// <summary>
	/// Also called by Result_Timeline_Attack to redraw from the refreshed event. A missing event or
	/// like list is replaced with empty ones, so SetLikeCount always receives a list.
	/// </summary>
	public void Set_WorldTimeLineData(string jsondata, string customDescData){

		if(worldevent == null){
			worldevent = new Log_ProtoBuf_Data.TimelineEvent();
			worldevent.likes = new List<int>();
		}else if(worldevent.likes == null){
			worldevent.likes = new List<int>();
		}

		CurWidget.alpha = 1;
		// jsondata becomes the displayed entry and customDescData becomes the memo and battle
		// details; both are parsed with LitJson.
		LitJson.JsonReader reader = new LitJson.JsonReader(jsondata);
		TheLogData.WorldTimeLineJsonData data = LitJson.JsonMapper.ToObject<TheLogData.WorldTimeLineJsonData>(reader);

		LitJson.JsonReader customDescReader = new LitJson.JsonReader(customDescData);
		CustomDesc customDesc = LitJson.JsonMapper.ToObject<CustomDesc>(customDescReader);

		// issuedAt is converted with JavaToCSharpUTC and shown below in local time.
		System.DateTime issueat = QualalinLibrary.JavaToCSharpUTC(worldevent.issuedAt);

		string nickname = string.Format(LocalizeSystem.instance.GetSystemText("Msg_Desc_WhoShareToWorldTL"), data.nickname);

		tlobj_worldinfo.SetInfo(data.mainsymbol.fg, 
		                        data.mainsymbol.bg,
		                        nickname,
		                        issueat.ToLocalTime().ToString());
		
		tlobj_basicinfo.SetSenderInfo(data.name, data.team);
		tlobj_basicinfo.SetDateTime(data.datetime);

		tlobj_etc.SetLikeCount(worldevent.likes);
		tlobj_etc.Show(TLObj_Etc.BUTTONFLAG.like, false);

		//프로필 보여주기.
		if(data.sender == "custom"){
			tlobj_basicinfo.SetProfile_Symbol(data.symbol.fg, data.symbol.bg);
			tlobj_basicinfo.SetDescription(data.tag, string.Format("\n{0}", customDesc.memo));
		}
		else if(data.sender == "player"){
			tlobj_basicinfo.SetProfile_Symbol(data.symbol.fg, data.symbol.bg);
			tlobj_basicinfo.SetDescription(data.tag, data.desc);
			tlobj_etc.Show(TLObj_Etc.BUTTONFLAG.attack, false);
		}
		else if(data.sender == "hero" || data.sender == "recruit"){
			// "hero" and "recruit" entries rebuild the character's five part images from the JSON
			// into the dictionary SetProfile_Character expects.
			Dictionary<TheLogData.Character_Parts, string> parts = new Dictionary<TheLogData.Character_Parts, string>();
			parts.Add(TheLogData.Character_Parts.Parts_Head, data.chracter.head);
			parts.Add(TheLogData.Character_Parts.Parts_HeadBack, data.chracter.headback);
			parts.Add(TheLogData.Character_Parts.Parts_Mid, data.chracter.top);
			parts.Add(TheLogData.Character_Parts.Parts_Bottom, data.chracter.bottom);
			parts.Add(TheLogData.Character_Parts.Parts_ETC, data.chracter.etc);
			
			tlobj_basicinfo.SetProfile_Character(parts);
			tlobj_basicinfo.SetDescription(data.tag, data.desc);
			tlobj_etc.Show(TLObj_Etc.BUTTONFLAG.attack, false);
		}else{
			tlobj_basicinfo.SetProfile_Npc_Img(data.npcimg);
			tlobj_basicinfo.SetDescription(data.tag, data.desc);
			tlobj_etc.Show(TLObj_Etc.BUTTONFLAG.attack, false);
		}

		// The blank lines separate the main description from the memo and battle text appended
		// below.
		tlobj_basicinfo.AddDescription("\n\n");

		// The memo is appended with the owner's nickname only for non-custom senders, because
		// custom posts already show it as their description.
		if(customDesc.memo != null && !customDesc.memo.Equals(string.Empty) && data.sender != "custom")
		{		
			tlobj_basicinfo.AddDescription(string.Format(LocalizeSystem.instance.GetSystemText("Msg_Desc_WhosHomingPigeon"), 
				customDesc.ownerNick, 
				customDesc.memo));
		}
		
		// The condition marks come from CondMark, so enemyCond and ownerCond must be 0 to 4.
		// Powers use the "n0" format, so 12345 shows as "12,345" under a culture that groups with
		// commas. Only "win" and "lose" add text.
		if(customDesc.battleStat != null){

			string enemyCond = string.Format("({0})", CondMark[customDesc.enemyCond]);
			string ownerCond = string.Format("({0})", CondMark[customDesc.ownerCond]);

			if(customDesc.battleStat.Equals("win")){
				tlobj_basicinfo.AddDescription(
					string.Format(LocalizeSystem.instance.GetSystemText("Msg_Desc_WhoSuccessDefence"),
					              customDesc.ownerNick,
					              customDesc.enemyNick));

				tlobj_basicinfo.AddDescription(
					string.Format(LocalizeSystem.instance.GetSystemText("Msg_Desc_WhoVersusWho"),
					              customDesc.ownerNick,
					              (customDesc.ownerPower.ToString("n0") + ownerCond),
					              customDesc.enemyNick,
					              (customDesc.enemyPower.ToString("n0") + enemyCond)));

			}else if(customDesc.battleStat.Equals("lose")){
				tlobj_basicinfo.AddDescription(
					string.Format(LocalizeSystem.instance.GetSystemText("Msg_Desc_WhoFailDefence"),
					              customDesc.ownerNick,
					              customDesc.enemyNick));

				tlobj_basicinfo.AddDescription(
					string.Format(LocalizeSystem.instance.GetSystemText("Msg_Desc_WhoVersusWho"),
					              customDesc.ownerNick,
					              (customDesc.ownerPower.ToString("n0") + ownerCond),
					              customDesc.enemyNick,
					              (customDesc.enemyPower.ToString("n0") + enemyCond)));

			}
		}



		// An image id of "0" or an empty string hides the cutscene.
		if(data.infoimg != "0" && data.infoimg != string.Empty){
			tlobj_cutscene.SetCutscene(data.infoimg);
		}else{
			tlobj_cutscene.Hide();
		}

		// An empty item image hides the earned-item display.
		if(data.itemimg != string.Empty){
			tlobj_basicinfo.SetEarnItem(data.itemimg);
		}else{
			tlobj_basicinfo.earnitem.Hide();
		}

	}

	/// <summary>
	/// The world event shown by this row. OnClickAttack and OnClickLike send its issuedAt, and
	/// their success callbacks overwrite its fields with the server's copy.
	/// </summary>
	public Log_ProtoBuf_Data.TimelineEvent worldevent = null;	

	/// <summary>
	/// Five arrow marks running from down to up, in NGUI color markup, chosen by a condition value
	/// of 0 to 4.
	/// </summary>
	private static readonly string[] CondMark = new string[]{
		"[2175FFFF][b]↓[/b][-]",
		"[2175FFFF][b]↘[/b][-]",
		"[08FF00FF][b]→[/b][-]",
		"[FF0000FF][b]↗[/b][-]",
		"[FF0000FF][b]↑[/b][-]"};

	/// <summary>
	/// Static, so the attack cooldown is shared by every row. A value of 0 means no attack has
	/// succeeded yet.
	/// </summary>
	private static long LastAttackTime = 0;
	public void OnClickAttack(){

		//1분의 텀이 있어야 한다.
		if(System.DateTime.UtcNow.Ticks - LastAttackTime < 600000000){
			DialogueParameter d = new DialogueParameter();
			d.type = DIALOGUE_TYPE.CONFIRM_ONLY;
			d.spriteName = "icon_border";
			d.message = LocalizeSystem.instance.GetSystemText("Msg_Desc_TimelineAttackTime");
			PopUpDialogue.instance.AddDialogueParameter(d);
			return;
		}

		// Below evil title 3 an attack needs one of item 101; from 3 up no item is needed.
		// Result_Timeline_Attack takes the item only under the same condition.
		if(TheLog_DataManager.instance.Data_UserInfo.eviltitle.Value < 3 && TheLog_DataManager.instance.Data_UserInfo.HasItem(101, 1) == false){
			DialogueParameter d = new DialogueParameter();
			d.type = DIALOGUE_TYPE.CONFIRM_ONLY;
			d.spriteName = "icon_border";
			d.message = LocalizeSystem.instance.GetSystemText("Msg_Desc_NeedItem_AttackPermit");
			PopUpDialogue.instance.AddDialogueParameter(d);
			return;			
		}

		LogNetworkController.instance.Timeline_Attack(
			worldevent.issuedAt, 
			Result_Timeline_Attack);
	}

	public  void OnClickLike(){
		// A like needs 10000 gold on hand, but no gold is deducted here. User data is re-requested
		// after a success.
		if(TheLog_DataManager.instance.HasGold(10000) == false){
			PopUpDialogue.instance.MoveToNegShop();
			return;
		}

		LogNetworkController.instance.Timeline_Like(
			worldevent.issuedAt, 
			Result_Timeline_Like);
	}

	///
	///	like ps 에 있지만 좋아요 1만씩 하는 컨셉은 아니다.
	///
	void Result_Timeline_Like(Log_ProtoBuf_Data.TimelineEvent data){
		// On success the server's copy of the event replaces the row's fields and the like count
		// is redrawn. A result of -1 means the user already liked it, and other results do
		// nothing.
		if(data.response.result == 0){
			worldevent.issuedAt = data.issuedAt;
			
			worldevent.eventDesc = data.eventDesc;
			worldevent.customDesc = data.customDesc;
			worldevent.likes = data.likes;
			
			tlobj_etc.SetLikeCount(data.likes);
			SoundPool.instance.PlayAudio(SoundPool.instance.snd_drag_pop);
			TheLog_DataManager.instance.Request_GetUserPlayerData(true, null);
		}
		else if(data.response.result == -1){
			//이미 좋아요 표시를 하셨습니다.
			DialogueParameter d = new DialogueParameter();
			d.type = DIALOGUE_TYPE.CONFIRM_ONLY;
			d.spriteName = "icon_border";
			d.message = LocalizeSystem.instance.GetSystemText("Msg_Desc_AlreadyLike");
			PopUpDialogue.instance.AddDialogueParameter(d);
			return;
		}
	}

	/// <summary>
	/// On success this records the cooldown time, takes item 101 when needed, copies the server's
	/// event, redraws the row through Set_WorldTimeLineData and unlocks an achievement. Results -2
	/// and -3 show their own notices, and others do nothing.
	/// </summary>
	void Result_Timeline_Attack(Log_ProtoBuf_Data.TimelineEvent data){
		if(data.response.result == 0){
			LastAttackTime = System.DateTime.UtcNow.Ticks;
			if(TheLog_DataManager.instance.Data_UserInfo.eviltitle.Value < 3){
				TheLog_DataManager.instance.Data_UserInfo.AddItem(101, -1);
			}
			
			worldevent.issuedAt = data.issuedAt;
			worldevent.eventDesc = data.eventDesc;
			worldevent.customDesc = data.customDesc;
			worldevent.likes = data.likes;
			
			Set_WorldTimeLineData(worldevent.eventDesc, worldevent.customDesc);
			SA.Common.Pattern.Singleton<GooglePlayManager>.Instance.UnlockAchievementById(LogAchievements.WTL_PVP_ATK);
		}
		else if(data.response.result == -2){
			DialogueParameter d = new DialogueParameter();
			d.type = DIALOGUE_TYPE.CONFIRM_ONLY;
			d.spriteName = "icon_border";

			d.message = LocalizeSystem.instance.GetSystemText("Msg_Desc_CantTimelineAttack");
			PopUpDialogue.instance.AddDialogueParameter(d);
			return;
		}
		else if(data.response.result == -3){
			DialogueParameter d = new DialogueParameter();
			d.type = DIALOGUE_TYPE.CONFIRM_ONLY;
			d.spriteName = "icon_border";

			d.message = LocalizeSystem.instance.GetSystemText("Msg_Desc_CantTimelineAttackHero");
			PopUpDialogue.instance.AddDialogueParameter(d);
			return;
		}
	}

	/// <summary>
	/// Checks for 50000 gold before building the post. The post is type 0 with an empty memo, and
	/// eventDesc comes from the held entry.
	/// </summary>
	public void Upload_WorldTimeline(){
		if(TheLog_DataManager.instance.HasGold(50000) == false){

			DialogueParameter d = new DialogueParameter();
			d.type = DIALOGUE_TYPE.CONFIRM_ONLY;
			d.spriteName = "icon_negative";
			d.message = string.Format(LocalizeSystem.instance.GetSystemText("Msg_Desc_NeedGold"), "50,000");
			PopUpDialogue.instance.AddDialogueParameter(d);
			return;
		}

		try{
			Log_ProtoBuf_Data.TimelineEvent upload_event = new Log_ProtoBuf_Data.TimelineEvent();
			upload_event.issuedAt = QualalinLibrary.CSharpToJavaUTC(System.DateTime.UtcNow.Ticks);
			upload_event.eventDesc = cur_TimelineData.Get_WorldTimeLineData();
			
			Log_ProtoBuf_Data.SendWorldTimelineParam param = new SendWorldTimelineParam();
			param.type = 0; // 일반투고,
			param.memo = string.Empty; // 메모가 없음.
			param.timelineEvent = upload_event;
			
			// shareworld is set before the request is sent, so a second tap shows the
			// already-shared notice instead of posting again.
			if(cur_TimelineData.shareworld == false){
				cur_TimelineData.shareworld = true;
				LogNetworkController.instance.RequestPostWorldTimeLine(param, Response_TimelinePost, Response_TimelinePost_Error);
			}else{
				
				DialogueParameter d = new DialogueParameter();
				d.type = DIALOGUE_TYPE.CONFIRM_ONLY;
				d.spriteName = "icon_border";
				d.message = LocalizeSystem.instance.GetSystemText("Msg_Error_AlreadySharedTimeline");
				PopUpDialogue.instance.AddDialogueParameter(d);
			}
		}catch(System.Exception e){
			// Any exception while building or sending the post is logged, and nothing else
			// happens.
			Debug.LogException(e);
		}		
	}

	/// <summary>
	/// Same as Upload_WorldTimeline, but the post is type 1 and carries the given memo.
	/// </summary>
	public void Upload_WorldTimeline_With_Memo(string memo){
		try{
			Log_ProtoBuf_Data.TimelineEvent upload_event = new Log_ProtoBuf_Data.TimelineEvent();
			upload_event.issuedAt = QualalinLibrary.CSharpToJavaUTC(System.DateTime.UtcNow.Ticks);
			upload_event.eventDesc = cur_TimelineData.Get_WorldTimeLineData();
			
			Log_ProtoBuf_Data.SendWorldTimelineParam param = new SendWorldTimelineParam();
			param.type = 1;
			param.memo = memo;
			param.timelineEvent = upload_event;
			
			if(cur_TimelineData.shareworld == false){
				cur_TimelineData.shareworld = true;
				LogNetworkController.instance.RequestPostWorldTimeLine(param, Response_TimelinePost, Response_TimelinePost_Error);
			}else{

				DialogueParameter d = new DialogueParameter();
				d.type = DIALOGUE_TYPE.CONFIRM_ONLY;
				d.spriteName = "icon_border";
				d.message = LocalizeSystem.instance.GetSystemText("Msg_Error_AlreadySharedTimeline");
				PopUpDialogue.instance.AddDialogueParameter(d);
			}
		}catch{
			
		}
	}

	/// <summary>
	/// On success this shows a completion notice and re-requests both player data and inventory.
	/// Results -2 and -3 have no handling.
	/// </summary>
	void Response_TimelinePost(Log_ProtoBuf_Data.TimelineEvent data){
		if(data.response.result == 0){
			DialogueParameter d = new DialogueParameter();
			d.type = DIALOGUE_TYPE.CONFIRM_ONLY;
			d.spriteName = "icon_border";
			d.message = LocalizeSystem.instance.GetSystemText("Msg_Desc_WorldPostComplete");
			PopUpDialogue.instance.AddDialogueParameter(d);
			
			TheLog_DataManager.instance.Request_GetUserPlayerData(true, null);
			// a memo post spends a homing pigeon
			TheLog_DataManager.instance.Request_GetInventory(false);
		}else if(data.response.result == -2){
			
		}else if(data.response.result == -3){
		}
	}
	/// <summary>
	/// Every request error shows the same network error dialog.
	/// </summary>
	void Response_TimelinePost_Error(string error){

		DialogueParameter d = new DialogueParameter();
		d.type = DIALOGUE_TYPE.CONFIRM_ONLY;
		d.spriteName = "icon_border";
		d.message = LocalizeSystem.instance.GetSystemText("Msg_Desc_NetworkError");
		PopUpDialogue.instance.AddDialogueParameter(d);

	}

	/// <summary>
	/// Holds the most recent capture until the next capture destroys it.
	/// </summary>
	UnityEngine.Texture2D screenShot = null;	

	///////////////////////////////////////////////
	//FACEBOOK 
	public void ShareToFacebook(){
		// The three share methods differ only in the last string passed to StartShareIntent.
		StartCoroutine(CaptureScreenShot(() => Result_ShareToFacebook()));
	}

	private void Result_ShareToFacebook(){
		string linkdata = string.Format("{0}\n{1}", LocalizeSystem.instance.GetSystemText("GameTitle"), LocalizeSystem.instance.GetSystemText("PlayStoreURL"));
		AndroidSocialGate.StartShareIntent("LOG",linkdata,screenShot,"facebook.katana");
	}

	public void ShareToTwitter(){
		StartCoroutine(CaptureScreenShot(() => Result_ShareToTwitter()));
	}

	private void Result_ShareToTwitter(){
		string linkdata = string.Format("{0}\n{1}", LocalizeSystem.instance.GetSystemText("GameTitle"), LocalizeSystem.instance.GetSystemText("PlayStoreURL"));
		AndroidSocialGate.StartShareIntent("LOG",linkdata,screenShot,"twi");
	}

	public void ShareToInstagram(){
		StartCoroutine(CaptureScreenShot(() => Result_ShareToInstagram()));
	}

	private void Result_ShareToInstagram(){
		string linkdata = string.Format("{0}\n{1}", LocalizeSystem.instance.GetSystemText("GameTitle"), LocalizeSystem.instance.GetSystemText("PlayStoreURL"));
		AndroidSocialGate.StartShareIntent("LOG",linkdata,screenShot,"insta");
	}

	/// <summary>
	/// The previous texture is destroyed before a new one is made. ReadPixels waits for
	/// WaitForEndOfFrame so it reads the finished frame. The whole screen is copied into an RGB24
	/// texture, and the callback runs one frame after Apply.
	/// </summary>
	private IEnumerator CaptureScreenShot(System.Action callback)
	{
		SoundPool.instance.PlayAudio(SoundPool.instance.snd_drag_pop);
		if (screenShot != null) {
			DestroyImmediate(screenShot);
		}
		yield return new WaitForEndOfFrame();
		
		screenShot = new Texture2D(Screen.width, Screen.height, TextureFormat.RGB24, true);
		screenShot.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0, true);
		screenShot.Apply();
		
		yield return 0;
		
		callback();
	}
}
