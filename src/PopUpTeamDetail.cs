/*
 * Shows and edits one team in a sliding panel. OpenPopup fetches the team from TheLog_DataManager,
 * subscribes OnModify_Team to its onModifyData event, redraws the ship, hero, skill and rank
 * widgets, then slides the panel in. While the team is in Harbor, hero and ship choices change
 * CurTeam locally and are sent to the server in a ModifyTeamHeroes packet built from the three
 * hero slots. Server replies arrive in the Result_ callbacks, which ask the data manager to reload
 * what changed. Dialog answers come back by method name through PopUpDialogue with this gameObject
 * as target, so the Response_ and ReturnChangeName methods must keep their names.
 */
using UnityEngine;
using System.Collections.Generic;

using Log_ProtoBuf_Data;

using TheLogData;

/// <summary>
/// Team detail popup. Which buttons work depends on CurTeam.teamState: Harbor allows editing, Sail
/// allows a sail-back request, and Sailback only shows a return countdown.
/// </summary>
public class PopUpTeamDetail : PopUpPanel
{
	/// <summary>
	/// Taken from this gameObject in Awake. Every later open or close relies on these components
	/// being present.
	/// </summary>
	private UIPanel panel;
	private TweenPosition tp;
	private TweenAlpha ta;

	public UIButton btnSort;

	public TweenAlpha taMyHeroScrollView;
	public UISprite sprTab;
	public UILabel lblTab;

	public SideMenuManager smm;
	public UI_HeroList ui_hero_list;

	public TeamManager teamManager;

	public SkillIcon[] skillIcons;
	public PopUpTraining popup_training;

	public UILabel lbl_shipName;
	public UISprite spr_shipIcon;
	public UIButton btn_shipIcon;
	public TweenColor tc_shipIcon;
	public UISprite spr_shipRank;
	public UILabel lbl_shipBP, lbl_shipTP, lbl_shipEP, lbl_shipDurablilty, lbl_shipSpeed, lbl_shipGold, lbl_shipItem;

	public UILabel lbl_Cost;

	public SideMenuDock smd;
	public PopUpNickEditor nameEditor;

	/// <summary>
	/// The panel slides along x only, from vClosed at -720 to vOpened at 0.
	/// </summary>
	readonly Vector3 vOpened = new Vector3(0f, 0f, 0f);
	readonly Vector3 vClosed = new Vector3(-720f, 0f, 0f);

	/// <summary>
	/// Indexed by rankid - 1, so rank ids 1 to 8 map to entries 0 to 7. Awake fills entries 0 and 1
	/// with the same color, and entries 5, 6 and 7 with another shared color.
	/// </summary>
	UnityEngine.Color[] tier_colors = new UnityEngine.Color[8];

	const string ICON_BP = "icon_bp";
	const string ICON_TP = "icon_tp";
	const string ICON_EP = "icon_ep";

	/// <summary>
	/// hero_Profiles and hero_TierEdges run parallel to CurTeam.heroID_Array, so each needs at
	/// least as many elements as the team has hero slots.
	/// </summary>
	public HeroSimpleProfile[] hero_Profiles;
	public TierEdge[] hero_TierEdges;
	public UILabel lbl_BP, lbl_TP, lbl_EP;
	public UISprite spr_Rank;
	public UIButton btn_Repair, btn_Function;
	public UILabel lbl_Function;
	public UIProgressBar progress_shiphp;
	public CountdownTimer sailbackTimer;
	public UILabel lblSailbackTimer;

	public TheLogData.Team CurTeam;

	/// <summary>
	/// Ids of heroes whose team membership changed since the last refresh. Result_ModifyTeamHeroes
	/// and Result_ModifyTeamShip pass the list to Request_GetHeroes, and NotifyGetHero clears it.
	/// </summary>
	List<int> hero_refreshlist = new List<int>();

	/// <summary>
	/// Holds the ship picked in SelectShip until Request_ModifyTeamShip sends it, because the hero
	/// packet has to be answered first.
	/// </summary>
	int tempShipId = -1;

	//=============================================
	#region EVENT FUNCTIONS
	void Awake()
	{
		panel = gameObject.GetComponent<UIPanel>();
		tp = gameObject.GetComponent<TweenPosition>();
		ta = gameObject.GetComponent<TweenAlpha>();

		// The panel starts fully opaque but parked at its closed state, with the sort button
		// hidden until the first open.
		panel.alpha = 1f;
		btnSort.gameObject.SetActive(false);
		isOpen = false;

		// Each hex string becomes four RGBA bytes, which are fed in order into Color32.
		byte[] top1 = ConvertHex.ToHexBytes("807E83FF");
		byte[] top2 = ConvertHex.ToHexBytes("89F85EFF");
		byte[] top3 = ConvertHex.ToHexBytes("68F2FFFF");
		byte[] top8 = ConvertHex.ToHexBytes("A882F9FF");
		byte[] top9 = ConvertHex.ToHexBytes("F88711FF");
		tier_colors[0] = new UnityEngine.Color32(top1[0], top1[1], top1[2], top1[3]);
		tier_colors[1] = new UnityEngine.Color32(top1[0], top1[1], top1[2], top1[3]);
		tier_colors[2] = new UnityEngine.Color32(top2[0], top2[1], top2[2], top2[3]);
		tier_colors[3] = new UnityEngine.Color32(top3[0], top3[1], top3[2], top3[3]);
		tier_colors[4] = new UnityEngine.Color32(top8[0], top8[1], top8[2], top8[3]);
		tier_colors[5] = new UnityEngine.Color32(top9[0], top9[1], top9[2], top9[3]);
		tier_colors[6] = new UnityEngine.Color32(top9[0], top9[1], top9[2], top9[3]);
		tier_colors[7] = new UnityEngine.Color32(top9[0], top9[1], top9[2], top9[3]);
	}

	void Start()
	{
		// With no tween target the button does no press or hover tinting of its own, so only
		// tc_shipIcon controls the ship icon color.
		btn_shipIcon.tweenTarget = null;
	}
	#endregion

	//=============================================
	#region INHERITED FUNCTIONS
	public override void Request_Open()
	{
		// Stops a second open from restarting the slide tween while the panel is already shown.
		if (isOpen)
		{
			return;
		}

		base.Request_Open();

		Singleton<TutorialManager>.instance.Check(49);

		btnSort.gameObject.SetActive(true);

		ta.from = 0f;
		ta.to = 1f;

		// Clears any earlier finish callback so that OnCloseFinished from a previous close cannot
		// fire at the end of this open and hide btnSort.
		tp.onFinished.Clear();
		tp.AddOnFinished(new EventDelegate(this, "OnOpenFinished"));
		tp.from = vClosed;
		tp.to = vOpened;
		// Rewinds the tween to vClosed before playing, so the slide always starts from the closed
		// position.
		tp.ResetToBeginning();
		tp.PlayForward();

		taMyHeroScrollView.from = 0f;
		taMyHeroScrollView.to = 1f;

		SetTabInfo();

		// Outside Harbor the hero list is bound to this team's id; in Harbor it is bound with -1
		// instead.
		if (CurTeam.teamState != TheLogData.TeamState.Harbor)
		{
			ui_hero_list.TeamDataBind(CurTeam.id.Value);
		}
		else
		{
			ui_hero_list.TeamDataBind(-1);
		}

		Singleton<FloatingActionButton>.instance.UpdateDistrict(7);

		Singleton<TutorialManager>.instance.Check(10);
	}

	public override void Request_Close()
	{
		RequestDialog_Close();
	}

	public override void Close_Panel(bool isEffect = true)
	{
		// Closing twice would replay the slide and re-deploy characters, so an already closed
		// panel is ignored.
		if (!isOpen)
		{
			return;
		}

		base.Close_Panel();

		Singleton<FloatingActionButton>.instance.UpdateDistrict(2);

		// Only the animated path registers OnCloseFinished, which is the sole place btnSort gets
		// hidden; the instant path only snaps the position to vClosed.
		if (isEffect)
		{
			ta.from = 1f;
			ta.to = 0f;

			tp.onFinished.Clear();
			tp.AddOnFinished(new EventDelegate(this, "OnCloseFinished"));
			tp.from = vOpened;
			tp.to = vClosed;
			tp.ResetToBeginning();
			tp.PlayForward();

			taMyHeroScrollView.from = 1f;
			taMyHeroScrollView.to = 0f;
		}
		else
		{
			tp.value = vClosed;
		}

		// Clears the list highlights and re-deploys characters in the team manager's browser, so
		// they reflect the roster just edited.
		this.ui_hero_list.DeselectAllItem();
		this.teamManager.characterBrowser.DeployCharacters();
	}

	public void RequestDialog_Close()
	{
		// A team away from harbor cannot be edited, so it closes without sending anything.
		if (this.CurTeam != null && this.CurTeam.teamState != TheLogData.TeamState.Harbor)
		{
			Close_Panel();
			return;
		}

		// In Harbor the current slots are saved before closing. The panel closes at once and does
		// not wait for Result_ModifyTeamHeroes.
		ModifyTeamHeroes req_packet = new ModifyTeamHeroes();

		req_packet.teamId = CurTeam.id.Value;

		req_packet.heroIds.Add(CurTeam.heroID_Array[0].Value);
		req_packet.heroIds.Add(CurTeam.heroID_Array[1].Value);
		req_packet.heroIds.Add(CurTeam.heroID_Array[2].Value);

		LogNetworkController.instance.ModifyTeamHeroes(req_packet, Result_ModifyTeamHeroes);

		Close_Panel();
	}
	#endregion

	//=============================================
	#region PRIVATE FUNCTIONS - PACKET
	public void _ModifyTeamHeros()
	{
		// The packet always carries exactly three ids, read from slots 0 to 2. An empty slot is
		// sent as its stored value (-1 elsewhere in this class).
		ModifyTeamHeroes req_packet = new ModifyTeamHeroes();

		req_packet.teamId = CurTeam.id.Value;

		req_packet.heroIds.Add(CurTeam.heroID_Array[0].Value);
		req_packet.heroIds.Add(CurTeam.heroID_Array[1].Value);
		req_packet.heroIds.Add(CurTeam.heroID_Array[2].Value);

		LogNetworkController.instance.ModifyTeamHeroes(req_packet, Result_ModifyTeamHeroes);
	}

	public void Result_ModifyTeamHeroes(Int32Value data)
	{
		// Result 0 reloads every hero in hero_refreshlist, and -3 reports the team is over its
		// cost limit. Any other code is ignored.
		if (data.response.result == 0)
		{
			Singleton<TheLog_DataManager>.instance.Request_GetHeroes(hero_refreshlist, this.gameObject);
		}
		else if (data.response.result == -3)
		{
			DialogueParameter param = new DialogueParameter();
			param.type = DIALOGUE_TYPE.CONFIRM_ONLY;
			param.message = Singleton<LocalizeSystem>.instance.GetSystemText("Msg_Desc_OverCost");
			param.spriteName = "icon_durability";
			PopUpDialogue.instance.AddDialogueParameter(param);
		}
	}

	public void NotifyGetHero()
	{
		// The pending list is emptied first, then the team is reloaded. Heroes changed after this
		// point start a fresh list.
		hero_refreshlist.Clear();

		if (this.CurTeam != null)
		{
			Singleton<TheLog_DataManager>.instance.Request_GetTeam(this.CurTeam.id.Value);
		}
	}
	#endregion

	//=============================================
	#region PRIVATE FUNCTIONS
	public void SetTabInfo()
	{
		// States other than BATTLE, TRADE and EXPLORE leave the tab label and icon as they were.
		switch (this.teamManager.State)
		{
		case TeamManager.STATE.BATTLE:
			this.lblTab.text = Singleton<LocalizeSystem>.instance.GetSystemText("Battle");
			this.sprTab.spriteName = ICON_BP;
			break;
		case TeamManager.STATE.TRADE:
			this.lblTab.text = Singleton<LocalizeSystem>.instance.GetSystemText("Trade");
			this.sprTab.spriteName = ICON_TP;
			break;
		case TeamManager.STATE.EXPLORE:
			this.lblTab.text = Singleton<LocalizeSystem>.instance.GetSystemText("Explore");
			this.sprTab.spriteName = ICON_EP;
			break;
		}
	}
	#endregion

	//=============================================
	#region CALL BACKS
	void OnOpenFinished()
	{

	}

	void OnCloseFinished()
	{
		// The sort button is hidden only after the slide-out ends, so it stays visible during the
		// close animation.
		btnSort.gameObject.SetActive(false);
	}
	#endregion

	//=============================================
	#region PUBLIC FUNCTIONS
	public void OpenPopup(TheLogData.HeroTeam_Type type, int ID)
	{
		// 쉽 이미지 기본값으로.
		spr_shipIcon.spriteName = "icon_ship_basic";

		// Unsubscribing from the previous team stops its later changes from redrawing this panel
		// once another team is shown.
		if (CurTeam != null)
		{
			CurTeam.onModifyData -= OnModify_Team;
		}

		CurTeam = Singleton<TheLog_DataManager>.instance.GetTeamData(type, ID);
		// When the lookup fails, CurTeam is left null and the panel is not opened.
		if (CurTeam == null)
		{
			return;
		}

		CurTeam.onModifyData += OnModify_Team;

		// Draws once at once, because the subscription only reacts to later changes.
		OnModify_Team(CurTeam);

		CurTeam.Calculate();

		Request_Open();
	}

	void OnModify_Team(TheLogData.Team data)
	{
		if (CurTeam == null)
		{
			return;
		}

		// 팀 배치 튜토리얼용
		if (CurTeam.HeroList != null && CurTeam.HeroList.Count == 3)
		{
			// The check runs only when the hero list holds exactly three entries.
			Singleton<TutorialManager>.instance.Check(58);
		}

		// In Harbor the function button reads as departure, and a y-scale of 0 hides the countdown
		// label. The ship icon's color tween plays only when no ship is assigned.
		if (CurTeam.teamState == TheLogData.TeamState.Harbor)
		{
			lbl_Function.text = Singleton<LocalizeSystem>.instance.GetSystemText("Team_Btn_Departure");
			lblSailbackTimer.transform.localScale = new UnityEngine.Vector3(1f, 0f, 1f);

			if (CurTeam.shipid == -1)
			{
				tc_shipIcon.enabled = true;
				tc_shipIcon.PlayForward();
			}
			else
			{
				tc_shipIcon.value = Color.white;
				tc_shipIcon.enabled = false;
			}
		}
		else
		{
			// Sail shows the sail-back button with the timer hidden. Any other non-harbor state
			// shows the in-progress text and counts down to data.returnTime.
			if (CurTeam.teamState == TheLogData.TeamState.Sail)
			{
				this.lbl_Function.text = Singleton<LocalizeSystem>.instance.GetSystemText("Team_Btn_Sailback");
				this.lblSailbackTimer.transform.localScale = new UnityEngine.Vector3(1f, 0f, 1f);
			}
			else
			{
				this.lbl_Function.text = Singleton<LocalizeSystem>.instance.GetSystemText("Team_Btn_Sailback_Ing");
				this.lblSailbackTimer.transform.localScale = new UnityEngine.Vector3(1f, 1f, 1f);
				this.sailbackTimer.SetMinSec(data.returnTime, null, Singleton<LocalizeSystem>.instance.GetSystemText("NowCalculate"));
			}
		}

		if (CurTeam == null)
		{
			progress_shiphp.value = 0f;
		}
		else
		{
			// The health bar falls back to 0 when the ship id does not resolve to a ship.
			Ship CurShip = Singleton<TheLog_DataManager>.instance.Data_Ship.GetShip(CurTeam.shipid);

			if (CurShip == null)
			{
				progress_shiphp.value = 0f;
			}
			else
			{
				// Durability ratio, for example 30 / 100 = 0.3. Values above 0.5 take the first
				// color, values above 0.25 the second, and 0.3 therefore takes the second;
				// anything lower takes the third.
				float hp = ((float)CurShip.durability / (float)CurShip.maxDurability);
				this.progress_shiphp.Set(hp, true);

				if (hp > 0.5f)
				{
					this.progress_shiphp.foregroundWidget.color = new UnityEngine.Color32(0x1B, 0x85, 0x6F, 255);
				}
				else if (hp > 0.25f)
				{
					this.progress_shiphp.foregroundWidget.color = new UnityEngine.Color32(255, 192, 0, 255);
				}
				else
				{
					this.progress_shiphp.foregroundWidget.color = new UnityEngine.Color32(0xF4, 104, 69, 255);
				}
			}
		}

		// Shipid -1 means no ship is assigned, so every ship field is reset to zero and the rank
		// badge is hidden.
		if (CurTeam.shipid == -1)
		{
			spr_shipIcon.spriteName = "icon_ship_basic";
			spr_shipRank.spriteName = string.Empty;
			spr_shipRank.alpha = 0f;
			lbl_shipBP.text = "0";
			lbl_shipTP.text = "0";
			lbl_shipEP.text = "0";
			lbl_shipDurablilty.text = "0 / 0";
			lbl_shipSpeed.text = "0";
			lbl_shipGold.text = "0 / 0";
			lbl_shipItem.text = "0 / 0";
		}
		else
		{
			TheLogData.Ship ship = Singleton<TheLog_DataManager>.instance.GetShipData(CurTeam.shipid);

			spr_shipIcon.spriteName = ship.iconname;
			spr_shipRank.alpha = 1f;
			spr_shipRank.spriteName = "icon_rank_" + ship.rank.ToLower();
			spr_shipRank.color = QualalinLibrary.GetTierColor(ship.rank.ToLower());
			lbl_shipBP.text = ship.bp.ToString("n0");
			lbl_shipTP.text = ship.tp.ToString("n0");
			lbl_shipEP.text = ship.ep.ToString("n0");
			lbl_shipDurablilty.text = ship.durability.ToString("n0") + " / " + ship.maxDurability.ToString("n0");

			// Speed is stored in seconds, so 125 splits into 2 minutes and 5 seconds for the
			// localized MinSec format.
			int min = ship.speed / 60;
			int sec = ship.speed % 60;

			lbl_shipSpeed.text = string.Format(Singleton<LocalizeSystem>.instance.GetSystemText("MinSec"), min, sec);
			lbl_shipGold.text = ship.ldgGold.ToString("n0");
			lbl_shipItem.text = ship.ldgItem.ToString("n0");			
		}

		lbl_shipName.text = CurTeam.teamname.Value;

		// 영웅 정보.
		for (int i = 0; i < CurTeam.heroID_Array.Length; ++i)
		{
			// Slots whose id yields no hero data get a blank profile and edge, so stale portraits
			// from a previously shown team are cleared.
			Hero curhero = Singleton<TheLog_DataManager>.instance.GetHeroData(CurTeam.heroID_Array[i].Value);
			if (curhero != null)
			{
				hero_Profiles[i].SetProfile(curhero.UID.Value, curhero.character_parts, curhero.tier.Value, curhero.name.Value, curhero.enhance.Value);
				hero_TierEdges[i].SetTierEdge(curhero.tier.Value);
			}
			else
			{
				hero_Profiles[i].BlankProfile();
				hero_TierEdges[i].BlankEdge();
			}
		}

		// 스킬 정보 갱신.
		for (int i = 0; i < skillIcons.Length; ++i)
		{
			// Icons beyond the number of team skills get id 0, so a team with 1 skill and 3 icons
			// fills icons 1 and 2 with 0.
			if (CurTeam.teamskill.Count <= i)
			{
				skillIcons[i].SetIconID(0, true, true);
			}
			else
			{
				skillIcons[i].SetIconID(CurTeam.teamskill[i].id.Value, true, true);
			}
		}

		lbl_BP.text = CurTeam.bp.Value.ToString("n0");
		lbl_TP.text = CurTeam.tp.Value.ToString("n0");
		lbl_EP.text = CurTeam.ep.Value.ToString("n0");
		lbl_Cost.text = string.Format("{0} / {1}", CurTeam.cost, CurTeam.maxCost);

		// Maps rank ids 1 to 8 onto sprite names f, e, d, c, b, a, s and ss. Any other id clears
		// the sprite.
		switch (CurTeam.rankid)
		{
		case 1:
			spr_Rank.spriteName = "icon_rank_f";
			break;
		case 2:
			spr_Rank.spriteName = "icon_rank_e";
			break;
		case 3:
			spr_Rank.spriteName = "icon_rank_d";
			break;
		case 4:
			spr_Rank.spriteName = "icon_rank_c";
			break;
		case 5:
			spr_Rank.spriteName = "icon_rank_b";
			break;
		case 6:
			spr_Rank.spriteName = "icon_rank_a";
			break;
		case 7:
			spr_Rank.spriteName = "icon_rank_s";
			break;
		case 8:
			spr_Rank.spriteName = "icon_rank_ss";
			break;
		default:
			spr_Rank.spriteName = string.Empty;
			break;
		}

		// The guard keeps the index inside tier_colors. For example, rankid 3 reads
		// tier_colors[2]. Out-of-range ids keep whatever color the sprite had before.
		if (CurTeam.rankid > 0 && CurTeam.rankid <= 8)
		{
			spr_Rank.color = tier_colors[CurTeam.rankid - 1];
		}
	}

	public void OnClickBtnRepair()
	{
		// Without a ship there is nothing to repair, so only a notice is shown.
		if (this.CurTeam.shipid == -1)
		{
			DialogueParameter param = new DialogueParameter();
			param.type = DIALOGUE_TYPE.CONFIRM_ONLY;
			param.message = Singleton<LocalizeSystem>.instance.GetSystemText("Msg_Desc_CannotRepair_NoShip");
			param.spriteName = "icon_negative";
			PopUpDialogue.instance.AddDialogueParameter(param);

			return;
		}

		TheLogData.Ship repairShip = Singleton<TheLog_DataManager>.instance.Data_Ship.GetShip(this.CurTeam.shipid);
		// The cost is worked out before any dialog, so the YES_OR_NO prompt can show it formatted
		// with separators.
		int cost = repairShip.GetRepairCost();

		// A cost of 0 or less still asks to repair when durability is below its maximum. When
		// durability is at the maximum, the player is told no repair is needed.
		if (cost <= 0)
		{
			if (repairShip.durability < repairShip.maxDurability)
			{
				DialogueParameter param = new DialogueParameter();
				param.type = DIALOGUE_TYPE.YES_OR_NO;
				param.message = string.Format(Singleton<LocalizeSystem>.instance.GetSystemText("Msg_Desc_Repair"), cost.ToString("n0"));
				param.methodName = "Response_OnClickBtnRepair";
				param.spriteName = "icon_durability";
				param.target = this.gameObject;
				PopUpDialogue.instance.AddDialogueParameter(param);
			}
			else
			{
				DialogueParameter param = new DialogueParameter();
				param.type = DIALOGUE_TYPE.CONFIRM_ONLY;
				param.message = Singleton<LocalizeSystem>.instance.GetSystemText("Msg_Desc_NoNeedRepair");
				param.spriteName = "icon_durability";
				PopUpDialogue.instance.AddDialogueParameter(param);
			}
		}
		else
		{
			// Positive cost: asks to confirm. The answer comes back by name to
			// Response_OnClickBtnRepair.
			DialogueParameter param = new DialogueParameter();
			param.type = DIALOGUE_TYPE.YES_OR_NO;
			param.message = string.Format(Singleton<LocalizeSystem>.instance.GetSystemText("Msg_Desc_Repair"), cost.ToString("n0"));
			param.methodName = "Response_OnClickBtnRepair";
			param.spriteName = "icon_durability";
			param.target = this.gameObject;
			PopUpDialogue.instance.AddDialogueParameter(param);
		}
	}

	void Response_OnClickBtnRepair(bool flag)
	{
		if (!flag)
		{
			return;
		}

		// The cost is worked out again at answer time and checked against gold. When gold is
		// short, the player is sent to the shop instead of sending a request.
		TheLogData.Ship repairShip = Singleton<TheLog_DataManager>.instance.Data_Ship.GetShip(this.CurTeam.shipid);
		int cost = repairShip.GetRepairCost();
		if (Singleton<TheLog_DataManager>.instance.HasGold(cost))
		{
			LogNetworkController.instance.RepairShip(this.CurTeam.shipid, Result_RepairShip);
		}
		else
		{
			PopUpDialogue.instance.MoveToNegShop();
		}
	}

	void Result_RepairShip(Int32Value data)
	{
		if (data.response.result == 0)
		{
			// On success durability is set to its maximum locally and the panel is redrawn at
			// once. After that the ship, by the id the server returned, and the player data are
			// reloaded.
			TheLogData.Ship shipdata = Singleton<TheLog_DataManager>.instance.GetShipData(this.CurTeam.shipid);
			if (shipdata != null)
			{
				shipdata.durability = shipdata.maxDurability;
				OnModify_Team(this.CurTeam);
			}

			Singleton<SoundPool>.instance.PlayAudio(Singleton<SoundPool>.instance.snd_ship_repair);
			Singleton<TheLog_DataManager>.instance.Request_GetShip(data.value, true);
			Singleton<TheLog_DataManager>.instance.Request_GetUserPlayerData(true);
		}
		else if (data.response.result == -2)
		{
			PopUpDialogue.instance.MoveToNegShop();
		}
		else
		{
			DialogueParameter param = new DialogueParameter();
			param.type = DIALOGUE_TYPE.CONFIRM_ONLY;
			param.message = Singleton<LocalizeSystem>.instance.GetSystemText("Msg_Desc_NetworkProcError");
			param.spriteName = "icon_negative";
			PopUpDialogue.instance.AddDialogueParameter(param);
		}
	}

	public void OnClickBtnFunction()
	{
		// In Harbor, departing needs a ship. The current hero slots are saved first, and departure
		// continues only from Result_ModifyTeamHeroes_OnClick once that save succeeds.
		if (this.CurTeam.teamState == TheLogData.TeamState.Harbor)
		{
			if (this.CurTeam.shipid == -1)
			{
				DialogueParameter param = new DialogueParameter();
				param.type = DIALOGUE_TYPE.CONFIRM_ONLY;
				param.message = Singleton<LocalizeSystem>.instance.GetSystemText("Msg_Desc_CannotSail_NeedShip");
				param.spriteName = "icon_negative";
				PopUpDialogue.instance.AddDialogueParameter(param);
				return;
			}

			ModifyTeamHeroes req_packet = new ModifyTeamHeroes();

			req_packet.teamId = CurTeam.id.Value;

			req_packet.heroIds.Add(CurTeam.heroID_Array[0].Value);
			req_packet.heroIds.Add(CurTeam.heroID_Array[1].Value);
			req_packet.heroIds.Add(CurTeam.heroID_Array[2].Value);

			LogNetworkController.instance.ModifyTeamHeroes(req_packet, Result_ModifyTeamHeroes_OnClick);
		}
		else
		{
			// A sailing team gets a sail-back confirmation. A team already sailing back does
			// nothing.
			if (CurTeam.teamState == TheLogData.TeamState.Sail)
			{
				DialogueParameter param = new DialogueParameter();
				param.type = DIALOGUE_TYPE.YES_OR_NO;
				param.message = Singleton<LocalizeSystem>.instance.GetSystemText("Msg_Desc_Sailback");
				param.methodName = "ResponseSailbackTeam";
				param.spriteName = "icon_border";
				param.target = this.gameObject;
				PopUpDialogue.instance.AddDialogueParameter(param);
			}
			else if (CurTeam.teamState == TheLogData.TeamState.Sailback)
			{
				return;
			}
		}
	}

	void Result_ModifyTeamHeroes_OnClick(Int32Value data)
	{
		// Any non-zero result ends the departure flow with no message.
		if (data.response.result == 0)
		{
			RequestDepartureTeam();
		}
	}

	public void RequestDepartureTeam()
	{
		// Departure is refused only when all three slots hold -1; one hero is enough to continue.
		if (CurTeam.heroID_Array[0].Value == -1 && CurTeam.heroID_Array[1].Value == -1 && CurTeam.heroID_Array[2].Value == -1)
		{
			DialogueParameter param = new DialogueParameter();
			param.type = DIALOGUE_TYPE.CONFIRM_ONLY;
			param.message = Singleton<LocalizeSystem>.instance.GetSystemText("Msg_Desc_NeedHero");
			param.spriteName = "icon_negative";
			PopUpDialogue.instance.AddDialogueParameter(param);
			return;
		}

		DialogueParameter dialogueParam = new DialogueParameter();
		dialogueParam.type = DIALOGUE_TYPE.YES_OR_NO;
		dialogueParam.message = Singleton<LocalizeSystem>.instance.GetSystemText("Msg_Desc_DepartureTeam");
		dialogueParam.methodName = "ResponseDepartureTeam";
		dialogueParam.spriteName = "icon_sponsor";
		dialogueParam.target = this.gameObject;
		PopUpDialogue.instance.AddDialogueParameter(dialogueParam);
	}

	public void ResponseDepartureTeam(bool flag)
	{
		if (flag == false)
		{
			return;
		}

		// Runs only after the player confirms departure.
		Singleton<TutorialManager>.instance.Check(63);

		// DepartureTeamAll takes a list, so this team's id is wrapped in a one-element list.
		List<int> teamList = new List<int>();
		teamList.Add(CurTeam.id.Value);

		LogNetworkController.instance.DepartureTeamAll(teamList, Result_DepartureTeam);
	}

	void Result_DepartureTeam(IntegerList data)
	{
		// On success the panel closes and the teams listed in data.values are reloaded. Results
		// -4, -2 and -1 each get their own message, and every other code shows a generic error.
		if (data.response.result == 0)
		{
			Close_Panel();
			Singleton<SoundPool>.instance.PlayAudio(Singleton<SoundPool>.instance.snd_team_departure);
			Singleton<TheLog_DataManager>.instance.Request_GetTeam(data.values);
			Singleton<TutorialManager>.instance.Check(18);
		}
		else if (data.response.result == -4)
		{
			DialogueParameter param = new DialogueParameter();
			param.type = DIALOGUE_TYPE.CONFIRM_ONLY;
			param.spriteName = "icon_border";
			param.message = Singleton<LocalizeSystem>.instance.GetSystemText("Msg_Desc_NeedRepair");
			PopUpDialogue.instance.AddDialogueParameter(param);
		}
		else if (data.response.result == -2)
		{
			DialogueParameter param = new DialogueParameter();
			param.type = DIALOGUE_TYPE.CONFIRM_ONLY;
			param.spriteName = "icon_border";
			param.message = Singleton<LocalizeSystem>.instance.GetSystemText("Msg_Desc_CannotSail_NeedShip");
			PopUpDialogue.instance.AddDialogueParameter(param);
		}
		else if (data.response.result == -1)
		{
			DialogueParameter param = new DialogueParameter();
			param.type = DIALOGUE_TYPE.CONFIRM_ONLY;
			param.spriteName = "icon_border";
			param.message = Singleton<LocalizeSystem>.instance.GetSystemText("Msg_Desc_CannotSail_NeedHero");
			PopUpDialogue.instance.AddDialogueParameter(param);
		}
		else
		{
			DialogueParameter param = new DialogueParameter();
			param.type = DIALOGUE_TYPE.CONFIRM_ONLY;
			param.spriteName = "icon_border";
			param.message = Singleton<LocalizeSystem>.instance.GetSystemText("Msg_Desc_NetworkProcError");
			PopUpDialogue.instance.AddDialogueParameter(param);
		}
	}

	public void ResponseSailbackTeam(bool flag)
	{
		if (!flag)
		{
			return;
		}

		// The return request is sent first, then the GameProc object is looked up and called if
		// one exists in the scene.
		List<int> teamList = new List<int>();
		teamList.Add(CurTeam.id.Value);
		LogNetworkController.instance.ReturnTeamAll(teamList, Result_ReturnTeam);

		GameProc game_proc = GameObject.FindObjectOfType<GameProc>();
		if (game_proc != null)
		{
			game_proc.CheckReview(false);
		}
	}

	void Result_ReturnTeam(IntegerList data)
	{
		// Only success is handled: it plays the sail-back sound and reloads the returned teams.
		// Failures show nothing.
		if (data.response.result == 0)
		{
			Singleton<SoundPool>.instance.PlayAudio(Singleton<SoundPool>.instance.snd_team_sailback);
			Singleton<TheLog_DataManager>.instance.Request_GetTeam(data.values);
		}
	}

	public void OnSelectHero(int id)
	{
		if (CurTeam == null)
		{
			return;
		}

		// Outside Harbor the team cannot be edited, so the selection goes to the training popup
		// instead.
		if (CurTeam.teamState != TheLogData.TeamState.Harbor)
		{
			this.popup_training.OnSelectHero(id);
			return;
		}

		// Picking a hero who is already in a slot toggles them out through OnDeSelectHero, and
		// their id is queued for refresh.
		for (int i = 0; i < this.CurTeam.heroID_Array.Length; ++i)
		{
			if (this.CurTeam.heroID_Array[i].Value == id)
			{
				hero_refreshlist.Add(id);
				OnDeSelectHero(id);
				return;
			}
		}

		if (CurTeam.shipid == -1)
		{
			DialogueParameter param = new DialogueParameter();
			param.type = DIALOGUE_TYPE.CONFIRM_ONLY;
			param.spriteName = "icon_border";
			param.message = Singleton<LocalizeSystem>.instance.GetSystemText("Msg_Desc_CannotSail_NeedShip");
			PopUpDialogue.instance.AddDialogueParameter(param);
			return;
		}

		TheLogData.Hero hero = Singleton<TheLog_DataManager>.instance.GetHeroData(id);
		// Adding must keep the total within maxCost. For example, a hero costing 3 joins a team at
		// cost 8 with max 10: 3 + 8 = 11 > 10, so the hero is refused.
		if (hero.cost.Value + this.CurTeam.cost > this.CurTeam.maxCost)
		{
			DialogueParameter param = new DialogueParameter();
			param.type = DIALOGUE_TYPE.CONFIRM_ONLY;
			param.spriteName = "icon_border";
			param.message = Singleton<LocalizeSystem>.instance.GetSystemText("Msg_Desc_OverCost");
			PopUpDialogue.instance.AddDialogueParameter(param);
			return;
		}

		// Only when the team accepts the hero is the hero tagged with this team's id, highlighted
		// in the list and saved to the server.
		if (CurTeam.DeployHero(id))
		{
			hero_refreshlist.Add(id);

			ui_hero_list.SelectHeroItem(id, HeroItem.SlotColor.select_color);
			hero.teamid.Value = CurTeam.id.Value;
			this._ModifyTeamHeros();
		}
	}

	public void OnDeSelectHero(int id)
	{
		if (CurTeam == null)
		{
			return;
		}

		// Removal is allowed only in Harbor.
		if (CurTeam.teamState != TheLogData.TeamState.Harbor)
		{
			return;
		}
		
		// The hero's teamid is cleared only if UnDeployHero succeeds.
		if (CurTeam.UnDeployHero(id))
		{
			ui_hero_list.DeselectHeroItem(id);
			TheLogData.Hero hero = Singleton<TheLog_DataManager>.instance.GetHeroData(id);
			if (hero != null)
			{
				hero.teamid.Value = -1;
			}
		}

		// The save is sent even when UnDeployHero returned false.
		_ModifyTeamHeros();
	}

	public void OnClickShipIcon()
	{
		// Ship changes are possible only in Harbor, and clicks with no team loaded are ignored.
		if (CurTeam == null || CurTeam.teamState != TheLogData.TeamState.Harbor)
		{
			return;
		}

		smd.OpenSelect(gameObject, CurTeam);
		Singleton<TutorialManager>.instance.Check(12);
	}

	public void SelectShip(int id)
	{
		// Two requests are chained: the hero slots are saved first, and the ship change goes out
		// from the reply handler, using tempShipId.
		tempShipId = id;
		ModifyTeamHeroes pck = new ModifyTeamHeroes();
		pck.teamId = CurTeam.id.Value;
		pck.heroIds.Add(CurTeam.heroID_Array[0].Value);
		pck.heroIds.Add(CurTeam.heroID_Array[1].Value);
		pck.heroIds.Add(CurTeam.heroID_Array[2].Value);
		LogNetworkController.instance.ModifyTeamHeroes(pck, Request_ModifyTeamShip);
	}

	public void Request_ModifyTeamShip(Int32Value data)
	{
		// The ship request is built from tempShipId and sent whatever result the hero save
		// returned.
		ModifyTeamShip pck = new ModifyTeamShip();
		pck.teamId = CurTeam.id.Value;
		pck.shipId = tempShipId;
		LogNetworkController.instance.ModifyTeamShip(pck, Result_ModifyTeamShip);
	}

	public void Result_ModifyTeamShip(ModifyTeamShip data)
	{
		if (data.response.result == 0)
		{
			// There are three cases. No ship to a ship assigns it. One ship to another frees the
			// old ship by setting its teamid to -1. A ship to -1 frees the ship and also removes
			// every hero. When both ids are -1, only the sound and hero reload run.
			if (CurTeam.shipid == -1 && data.shipId != -1)
			{
				this.CurTeam.shipid = data.shipId;
				Singleton<TheLog_DataManager>.instance.Request_GetShip(data.shipId, true);
			}
			else if (CurTeam.shipid != -1 && data.shipId != -1)
			{
				TheLogData.Ship beforeShip = Singleton<TheLog_DataManager>.instance.GetShipData(CurTeam.shipid);
				if (beforeShip != null)
				{
					beforeShip.teamid = -1;
				}

				this.CurTeam.shipid = data.shipId;
				Singleton<TheLog_DataManager>.instance.Request_GetShip(data.shipId, true);
			}
			else if (CurTeam.shipid != -1 && data.shipId == -1)
			{
				TheLogData.Ship beforeShip = Singleton<TheLog_DataManager>.instance.GetShipData(CurTeam.shipid);
				if (beforeShip != null)
				{
					beforeShip.teamid = -1;
				}

				this.CurTeam.shipid = data.shipId;

				// With no ship left, each occupied slot is emptied, and each removed hero is
				// deselected, untagged and queued for refresh.
				for (int i = 0; i < CurTeam.heroID_Array.Length; ++i)
				{
					if (CurTeam.heroID_Array[i].Value != -1)
					{
						int hero_id = CurTeam.heroID_Array[i].Value;
						if (CurTeam.UnDeployHero(hero_id))
						{
							hero_refreshlist.Add(hero_id);

							ui_hero_list.DeselectHeroItem(hero_id);
							TheLogData.Hero hero = Singleton<TheLog_DataManager>.instance.GetHeroData(hero_id);
							hero.teamid.Value = -1;
						}
					}
				}
			}

			Singleton<SoundPool>.instance.PlayAudio(Singleton<SoundPool>.instance.snd_ship_select);
			// Reloads every hero queued in hero_refreshlist, including those queued by earlier
			// selections.
			Singleton<TheLog_DataManager>.instance.Request_GetHeroes(hero_refreshlist, this.gameObject);

		}
		else if (data.response.result == -4)
		{
			DialogueParameter param = new DialogueParameter();
			param.type = DIALOGUE_TYPE.CONFIRM_ONLY;
			param.spriteName = "icon_border";
			param.message = Singleton<LocalizeSystem>.instance.GetSystemText("Msg_Desc_OverCost");
			PopUpDialogue.instance.AddDialogueParameter(param);
		}
	}

	public void OnClickShipnameChange()
	{
		// The editor returns the entered name by calling ReturnChangeName on this gameObject.
		this.nameEditor.OpenEditor(this.gameObject, "ReturnChangeName");
	}

	public void ReturnChangeName(string name)
	{
		LogNetworkController.instance.SetTeamName(CurTeam.id.Value, name, Response_SetTeamname);
	}

	public void Response_SetTeamname(Log_ProtoBuf_Data.StringValue data)
	{
		if (data.response.result == 0)
		{
			// The server's returned name is stored, and onModifyData is raised so that every
			// subscriber, this panel included, redraws from it.
			this.CurTeam.teamname.Value = data.value;
			if (CurTeam.onModifyData != null)
				CurTeam.onModifyData(CurTeam);

			this.lbl_shipName.text = CurTeam.teamname.Value;
		}
		else
		{
			// Any non-zero result leaves the old name in place and shows a failure notice.
			DialogueParameter param = new DialogueParameter();
			param.type = DIALOGUE_TYPE.CONFIRM_ONLY;
			param.spriteName = "icon_border";
			param.message = Singleton<LocalizeSystem>.instance.GetSystemText("Msg_Desc_NameEditFail");
			PopUpDialogue.instance.AddDialogueParameter(param);
		}
	}
	#endregion
}
