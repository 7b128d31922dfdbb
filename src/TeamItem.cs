/*
 * Displays one team slot in a team list. A slot is either locked, showing the cost of opening
 * another team, or unlocked and bound to a TheLogData.Team whose state, ship load, ship
 * durability, rank and heroes it draws. SetItem binds the slot to its parent UI_TeamList and
 * subscribes OnModify_Team to the team's onModifyData, so the slot redraws whenever the team
 * changes; BreakEvent removes that subscription. Clicking the slot goes back to the parent list.
 * The function button queues a yes/no dialogue whose answer reaches a Response method, which sends
 * the network request and turns the result code into a sound, a data refresh or a message.
 */
using UnityEngine;
using System.Linq;
using System.Collections.Generic;
using System;

public class TeamItem : MonoBehaviour
{
    [HideInInspector]
    public UIButton btn;
    /// <summary>
    /// Found by child name in SetItem; Lock, Unlock and SetAddTeamCost dereference these groups, so
    /// SetItem must run before any of them.
    /// </summary>
    GameObject lockedGroup;
    

    GameObject unlockedGroup;
    /// <summary>
    /// Filled lazily by SetAddTeamCost from the first UILabel under lockedGroup.
    /// </summary>
    UILabel lblLock;

    public GameObject objStateWait;
    public UILabel lblStateWait;

    /// <summary>
    /// Stays -1 while the slot is locked or unbound; SetItem sets it to the team id, and
    /// OnClickButton ignores clicks while it is negative.
    /// </summary>
    public int UID = -1;

    public UISprite sprRank;
    public UILabel lblTeamName;
    public UILabel lblItemLdg;
    public UILabel lblGoldLdg;
    public UISprite sprShipIcon;
    public UISprite sprShipRank;
    public UIButton btnFunction;
    public UISprite sprBtnFunction;
    public UILabel lblFunction;
    public UILabel lblSailbackTime;
    public CountdownTimer sailbackTimer;
    /// <summary>
    /// Indexed in parallel with the bound team's heroID_Array, so both arrays need at least as many
    /// entries as that array has.
    /// </summary>
    public HeroSimpleProfile[] heroProfile;
    public TierEdge[] heroTierEdge;


    
    [HideInInspector]
    public bool isUnlocked;
    /// <summary>
    /// Receives the slot's click actions (opening team details or a new slot) and is set by
    /// SetItem.
    /// </summary>
    UI_TeamList parentList;
    TheLogData.Team curData;

	/// <summary>
	/// Indexed by rankid - 1 for rank ids 1 through 8 when colouring the team rank sprite.
	/// </summary>
	private Color[] tier_colors = new Color[8];
    public UIProgressBar progress_shiphp;

    void Awake()
    {
        // Each hex string becomes four bytes used in order as the r, g, b and a of a Color32;
        // indices 0 and 1 share the first colour, and indices 5 through 7 share the last.
        byte[] tier1 = ConvertHex.ToHexBytes("807E83FF");
        byte[] tierSS = ConvertHex.ToHexBytes("89F85EFF");
        byte[] tierA = ConvertHex.ToHexBytes("68F2FFFF");
        byte[] tierS = ConvertHex.ToHexBytes("A882F9FF");
        byte[] tierF = ConvertHex.ToHexBytes("F88711FF");
        tier_colors[0] = new Color32((byte)tier1[0], (byte)tier1[1], (byte)tier1[2], (byte)tier1[3]);
        tier_colors[1] = new Color32((byte)tier1[0], (byte)tier1[1], (byte)tier1[2], (byte)tier1[3]);
        tier_colors[2] = new Color32((byte)tierSS[0], (byte)tierSS[1], (byte)tierSS[2], (byte)tierSS[3]);
        tier_colors[3] = new Color32((byte)tierA[0], (byte)tierA[1], (byte)tierA[2], (byte)tierA[3]);
        tier_colors[4] = new Color32((byte)tierS[0], (byte)tierS[1], (byte)tierS[2], (byte)tierS[3]);
        tier_colors[5] = new Color32((byte)tierF[0], (byte)tierF[1], (byte)tierF[2], (byte)tierF[3]);
        tier_colors[6] = new Color32((byte)tierF[0], (byte)tierF[1], (byte)tierF[2], (byte)tierF[3]);
        tier_colors[7] = new Color32((byte)tierF[0], (byte)tierF[1], (byte)tierF[2], (byte)tierF[3]);
    }

    /// <summary>
    /// Redraws on every enable, but RefreshData does nothing until SetItem has bound team data.
    /// </summary>
    void OnEnable()
    {
        RefreshData();
    }

    public void Lock()
    {
        isUnlocked = false;
        unlockedGroup.SetActive(false);
        lockedGroup.SetActive(true);
    }

    public void Unlock()
    {
        isUnlocked = true;
        lockedGroup.SetActive(false);
        unlockedGroup.SetActive(true);
    }

    /// <summary>
    /// Only acts on an unlocked slot with bound data; a hero id with no hero record gets a blank
    /// edge instead of a tier edge. UI_TeamList calls this right after SetItem.
    /// </summary>
    public void SetTierEdges()
    {
        if (curData == null) return;
        if (!isUnlocked) return;
        for (int i = 0; i < curData.heroID_Array.Length; i++)
        {
            TheLogData.Hero tempHero = Singleton<TheLog_DataManager>.instance.GetHeroData(curData.heroID_Array[i].Value);
            if (tempHero == null)
            {
                heroTierEdge[i].BlankEdge();
                continue;
            }
            heroTierEdge[i].SetTierEdge(tempHero.tier.Value);
        }
    }

    /// <summary>
    /// Subscription and the first redraw happen before the child groups are looked up, which works
    /// because OnModify_Team does not touch lockedGroup or unlockedGroup. Each call with data adds
    /// one more OnModify_Team handler; BreakEvent removes one.
    /// </summary>
    public void SetItem(UI_TeamList parent, TheLogData.Team data = null)
    {
        parentList = parent;
        curData = data;

        if (curData != null)
        {
            curData.onModifyData += OnModify_Team;
            RefreshData();
        }

        btn = this.gameObject.GetComponent<UIButton>();
        lockedGroup = this.transform.FindChild("Locked Group").gameObject;
        unlockedGroup = this.transform.FindChild("Unlocked Group").gameObject;

        // Registers OnClickButton by name on this slot's own UIButton.
        QualalinLibrary.AddOnClickEvent(this, btn, "OnClickButton");

        if (data == null)
        { //잠금 슬롯일 경우
            Lock();
            UID = -1;
        }
        else
        { //잠김 슬롯이 아닐 경우
            Unlock();
            UID = data.id.Value;
        }
    }

    public void BreakEvent()
    {
        if (curData != null)
        {
            curData.onModifyData -= OnModify_Team;
        }
    }

    public void RefreshData()
    {
        if (curData == null) return;
        OnModify_Team(curData);
    }

    /// <summary>
    /// The "n0" format adds group separators and no decimals, e.g. 12500 becomes "12,500" in a
    /// culture that groups with commas. If the locked group holds no UILabel the cost is silently
    /// not shown.
    /// </summary>
    public void SetAddTeamCost(long cost)
    {
        if (lblLock == null)
        {
            lblLock = lockedGroup.GetComponentInChildren<UILabel>();
            if (lblLock == null) return;
        }

        lblLock.text = cost.ToString("n0");
    }

    /// <summary>
    /// 출항가능 여부
    /// </summary>
    public bool IsHeroDeployed(TheLogData.Team data)
    {
        // True as soon as any of the first three hero ids differs from -1, e.g. {-1, 42, -1} gives
        // true. The array must have at least three entries.
        if (data.heroID_Array[0].Value == -1 &&
            data.heroID_Array[1].Value == -1 &&
            data.heroID_Array[2].Value == -1)
        {
            return false;
        }
        else
        {
            return true;
        }
    }

    /// <summary>
    /// Rebuilds every visual of the slot from the team data. The state switch sets the function
    /// button's text and colour first; the ship block further down may then overwrite them with the
    /// repair button when the ship's durability is zero or less.
    /// </summary>
    void OnModify_Team(TheLogData.Team data)
    {
        switch (data.teamState)
        {
            case TheLogData.TeamState.Wait:
                // The wait label text depends on which of heroes and ship are present; only when
                // both are present is the wait object hidden.
                if (IsHeroDeployed(data) && data.shipid == -1)
                {
                    objStateWait.SetActive(true);
                    lblStateWait.text = Singleton<LocalizeSystem>.instance.GetSystemText("Team_State_HoSx");
                }
                else if (!IsHeroDeployed(data) && data.shipid != -1)
                {
                    objStateWait.SetActive(true);
                    lblStateWait.text = Singleton<LocalizeSystem>.instance.GetSystemText("Team_State_HxSo");
                }
                else if (!IsHeroDeployed(data) && data.shipid == -1)
                {
                    objStateWait.SetActive(true);
                    lblStateWait.text = Singleton<LocalizeSystem>.instance.GetSystemText("Team_State_HxSx");
                }
                else if (IsHeroDeployed(data) && data.shipid != -1)
                {
                    objStateWait.SetActive(false);
                }

                lblFunction.text = Singleton<LocalizeSystem>.instance.GetSystemText("Team_Btn_Departure");
                sprBtnFunction.color = new Color32(0x1B, 0x85, 0x6F, 0xFF);
                // Setting the sailback time label's Y scale to zero hides it without deactivating
                // it; only the Sailback state restores a scale of 1.
                lblSailbackTime.transform.localScale = new Vector3(1.0f, 0.0f, 1.0f);
                break;
            case TheLogData.TeamState.Sail:
                objStateWait.SetActive(false);
                lblFunction.text = Singleton<LocalizeSystem>.instance.GetSystemText("Team_Btn_Sailback");
                sprBtnFunction.color = new Color32(0xF1, 0x67, 0x45, 0xFF);
                lblSailbackTime.transform.localScale = new Vector3(1.0f, 0.0f, 1.0f);
                break;
            case TheLogData.TeamState.Sailback:
                objStateWait.SetActive(false);
                lblFunction.text = Singleton<LocalizeSystem>.instance.GetSystemText("Team_Btn_Sailback_Ing");
                sprBtnFunction.color = new Color32(0x1B, 0x85, 0x6F, 0xFF);
                lblSailbackTime.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
                // Starts the countdown toward data.returnTime, passing the localized
                // "NowCalculate" text as the countdown's third argument.
                sailbackTimer.SetMinSec(data.returnTime, null, Singleton<LocalizeSystem>.instance.GetSystemText("NowCalculate"));
                break;
        }

        if (curData == null)
        {
            progress_shiphp.value = 0;
        }
        else
        {
            //ship data
            TheLogData.Ship curShip = Singleton<TheLog_DataManager>.instance.Data_Ship.GetShip(data.shipid);
            if(curShip == null)
            {
                progress_shiphp.value = 0;
            }
            else
            {
                // Durability ratio chooses one of three bar colours. For example, 30 of 100 gives
                // 0.3, which is not above 0.5 but above 0.25, so the middle colour is used;
                // exactly 0.5 also falls in the middle band, and exactly 0.25 falls in the last
                // one.
                float tempShipHp = (float)curShip.durability / (float)curShip.maxDurability;
                progress_shiphp.Set(tempShipHp, true);
                if (tempShipHp > 0.5f)
                {
                    progress_shiphp.foregroundWidget.color = new Color32(0x1B, 0x85, 0x6F, 0xFF);
                }
                else if(tempShipHp > 0.25f)
                {
                    progress_shiphp.foregroundWidget.color = new Color32(0xFF, 0xC0, 0x00, 0xFF);
                }
                else
                {
                    progress_shiphp.foregroundWidget.color = new Color32(0xF4, 0x68, 0x45, 0xFF);
                }

            }
        }
        

        //ship
        if (data.shipid != -1)
        {
            // Loads are shown as current over capacity. At a ratio of 1.0 or more, the NGUI colour
            // prefix switches and " [Max]" is appended. For example, 120 items against ldgItem 100
            // gives a ratio of 1.2 and the text "120 / 100 [Max]".
            TheLogData.Ship curShip = Singleton<TheLog_DataManager>.instance.Data_Ship.GetShip(data.shipid);
            if (curShip != null)
            {
                int totalItemCount = curData.items.Values.Sum();
                float itemRatio = (float)totalItemCount / (float)curShip.ldgItem;
                float goldRatio = (float)curData.gold / (float)curShip.ldgGold;

                string itemColor = itemRatio >= 1.0f ? "[C6FF00FF]" : "[FFFFFFFF]";
                string goldColor = goldRatio >= 1.0f ? "[C6FF00FF]" : "[FFFFFFFF]";

                lblItemLdg.text = itemColor + totalItemCount.ToString("n0") + " / " + curShip.ldgItem.ToString("n0");
                lblGoldLdg.text = goldColor + curData.gold.ToString("n0") + " / " + curShip.ldgGold.ToString("n0");

                if (itemRatio >= 1.0f)
                {
                    lblItemLdg.text += " [Max]";
                }

                if (goldRatio >= 1.0f)
                {
                    lblGoldLdg.text += " [Max]";
                }

                sprShipIcon.spriteName = curShip.iconname;
                sprShipRank.alpha = 1.0f;
                // The sprite name is built from the lower-cased ship rank, e.g. rank "S" becomes
                // "icon_rank_s".
                sprShipRank.spriteName = "icon_rank_" + curShip.rank.ToLower();
                sprShipRank.color = QualalinLibrary.GetTierColor(curShip.rank.ToLower());

                // A ship with zero or less durability turns the function button into a repair
                // button whatever the team state. OnClickFunction checks the same condition first.
                if (curShip.durability <= 0)
                {
                    lblFunction.text = Singleton<LocalizeSystem>.instance.GetSystemText("Team_Btn_Repair");
                    sprBtnFunction.color = new Color32(0xE2, 0x89, 0x00, 0xFF);
                    lblSailbackTime.transform.localScale = new Vector3(1.0f, 0.0f, 1.0f);
                }
            }
            
        }
        else
        {
            // Without a ship, both loads read "0 / 0", the basic ship icon is used, and the rank
            // sprite is cleared and hidden through alpha.
            lblItemLdg.text = "0 / 0";
            lblGoldLdg.text = "0 / 0";
            sprShipIcon.spriteName = "icon_ship_basic";
            sprShipRank.spriteName = string.Empty;
            sprShipRank.alpha = 0.0f;
        }

        //team name
        lblTeamName.text = data.teamname.Value;

        //team rank
        switch (data.rankid)
        {
            // Rank ids 1 to 8 map to icon_rank_f up through icon_rank_ss; any other id clears the
            // sprite.
            case 1:
                sprRank.spriteName = "icon_rank_f";
                break;
            case 2:
                sprRank.spriteName = "icon_rank_e";
                break;
            case 3:
                sprRank.spriteName = "icon_rank_d";
                break;
            case 4:
                sprRank.spriteName = "icon_rank_c";
                break;
            case 5:
                sprRank.spriteName = "icon_rank_b";
                break;
            case 6:
                sprRank.spriteName = "icon_rank_a";
                break;
            case 7:
                sprRank.spriteName = "icon_rank_s";
                break;
            case 8:
                sprRank.spriteName = "icon_rank_ss";
                break;
            default:
                sprRank.spriteName = string.Empty;
                break;
        }

        //team rank color
        if (data.rankid > 0 && data.rankid <= 8)
        {
            // For example, rankid 3 uses tier_colors[2]. An id outside 1 to 8 leaves the colour
            // from the previous draw in place.
            sprRank.color = tier_colors[(data.rankid - 1)];
        }

        //hero data
        for (int i = 0; i < data.heroID_Array.Length; i++)
        {
            // A missing hero blanks its profile. The tier edge is only updated while its object is
            // active in the hierarchy, leaving inactive edges to SetTierEdges.
            TheLogData.Hero tempHero = Singleton<TheLog_DataManager>.instance.GetHeroData(data.heroID_Array[i].Value);
            if (tempHero == null)
            {
                heroProfile[i].BlankProfile();

                if (heroTierEdge[i].gameObject.activeInHierarchy)
                {
                    heroTierEdge[i].BlankEdge();
                }
            }
            else
            {
                heroProfile[i].SetProfile(tempHero.UID.Value,
                    tempHero.character_parts,
                    tempHero.tier.Value,
                    tempHero.name.Value,
                    tempHero.enhance.Value);

                if (heroTierEdge[i].gameObject.activeInHierarchy)
                {
                    heroTierEdge[i].SetTierEdge(tempHero.tier.Value);
                }
            }

        }

    }

    /// <summary>
    /// An unlocked slot opens the detail popup for its team id; a locked slot asks the parent list
    /// to open a new team slot.
    /// </summary>
    public void OnClickButton()
    {
        if (isUnlocked)
        {
            if (UID < 0) return;

            parentList.OpenSlotInfo(UID);
        }
        else
        {
            parentList.AddOpenSlot();
        }
    }

    /// <summary>
    /// A ship with zero or less durability always leads to a repair-related dialogue and returns
    /// before the state switch. Otherwise, Wait needs both a ship and a hero before offering
    /// departure, Sail offers sailback, and Sailback does nothing.
    /// </summary>
    public void OnClickFunction()
    {
        TheLogData.Ship tempShip = Singleton<TheLog_DataManager>.instance.Data_Ship.GetShip(curData.shipid);
        if (tempShip != null)
        {
            if(tempShip.durability <= 0)
            {
                int repairCost = tempShip.GetRepairCost();
                if (repairCost <= 0)
                {
                    if(tempShip.durability < tempShip.maxDurability)
                    {
                        // methodName names the handler on target that receives the player's yes/no
                        // answer as a bool.
                        DialogueParameter dm = new DialogueParameter();
                        dm.type = DIALOGUE_TYPE.YES_OR_NO;
                        // The repair cost is inserted into the localized message as a formatted
                        // number.
                        dm.message = string.Format(Singleton<LocalizeSystem>.instance.GetSystemText("Msg_Desc_Repair"), repairCost.ToString("n0"));
                        dm.methodName = "Response_OnClickBtnRepair";
                        dm.spriteName = "icon_durability";
                        dm.target = this.gameObject;
                        PopUpDialogue.instance.AddDialogueParameter(dm);
                    }
                    else
                    {
                        DialogueParameter dm = new DialogueParameter();
                        dm.type = DIALOGUE_TYPE.CONFIRM_ONLY;
                        dm.message = Singleton<LocalizeSystem>.instance.GetSystemText("Msg_Desc_NoNeedRepair");
                        dm.spriteName = "icon_durability";
                        PopUpDialogue.instance.AddDialogueParameter(dm);
                    }
                }
                else
                {
                    DialogueParameter dm = new DialogueParameter();
                    dm.type = DIALOGUE_TYPE.YES_OR_NO;
                    dm.message = string.Format(Singleton<LocalizeSystem>.instance.GetSystemText("Msg_Desc_Repair"), repairCost.ToString("n0"));
                    dm.methodName = "Response_OnClickBtnRepair";
                    dm.spriteName = "icon_durability";
                    dm.target = this.gameObject;
                    PopUpDialogue.instance.AddDialogueParameter(dm);
                }

                return;
            }
        }
        switch (curData.teamState)
        {
            case TheLogData.TeamState.Wait:
                if (curData.shipid == -1) return;
                if (!IsHeroDeployed(curData)) return;

                DialogueParameter dmWait = new DialogueParameter();
                dmWait.type = DIALOGUE_TYPE.YES_OR_NO;
                dmWait.message = Singleton<LocalizeSystem>.instance.GetSystemText("Msg_Desc_DepartureTeam");
                dmWait.methodName = "ResponseDepartureTeam";
                dmWait.spriteName = "icon_sponsor";
                dmWait.target = this.gameObject;
                PopUpDialogue.instance.AddDialogueParameter(dmWait);
                break;
            case TheLogData.TeamState.Sail:
                DialogueParameter dmSail = new DialogueParameter();
                dmSail.type = DIALOGUE_TYPE.YES_OR_NO;
                dmSail.message = Singleton<LocalizeSystem>.instance.GetSystemText("Msg_Desc_Sailback");
                dmSail.methodName = "ResponseSailbackTeam";
                dmSail.spriteName = "icon_border";
                dmSail.target = this.gameObject;
                PopUpDialogue.instance.AddDialogueParameter(dmSail);
                break;
            case TheLogData.TeamState.Sailback:
                break;
        }

    }

    /// <summary>
    /// The repair cost is read again when the answer arrives; without enough gold the player is
    /// sent to the shop instead of a request being made.
    /// </summary>
    void Response_OnClickBtnRepair(bool flag)
    {
        if (!flag) return;
        TheLogData.Ship tempShip = Singleton<TheLog_DataManager>.instance.Data_Ship.GetShip(curData.shipid);
        int repairCost = tempShip.GetRepairCost();

        if (Singleton<TheLog_DataManager>.instance.HasGold(repairCost))
        {
            LogNetworkController.instance.RepairShip(curData.shipid, Result_RepairShip);
        }
        else
        {
            PopUpDialogue.instance.MoveToNegShop();
        }
    }

    /// <summary>
    /// Result 0 restores durability to maximum in the local ship data before redrawing, then plays
    /// the repair sound and requests fresh player data; -2 sends the player to the shop; any other
    /// code shows a network error.
    /// </summary>
    void Result_RepairShip(Log_ProtoBuf_Data.Int32Value data)
    {
        if (data.response.result == 0)
        {
            TheLogData.Ship tempShip = Singleton<TheLog_DataManager>.instance.GetShipData(curData.shipid);
            if (tempShip != null)
            {
                tempShip.durability = tempShip.maxDurability;
                OnModify_Team(curData);
            }

            Singleton<SoundPool>.instance.PlayAudio(Singleton<SoundPool>.instance.snd_ship_repair);
            Singleton<TheLog_DataManager>.instance.Request_GetUserPlayerData();
        }
        else if (data.response.result == -2)
        {
            PopUpDialogue.instance.MoveToNegShop();
        }
        else
        {
            DialogueParameter dm = new DialogueParameter();
            dm.type = DIALOGUE_TYPE.CONFIRM_ONLY;
            dm.message = Singleton<LocalizeSystem>.instance.GetSystemText("Msg_Desc_NetworkProcError");
            dm.spriteName = "icon_negative";
            PopUpDialogue.instance.AddDialogueParameter(dm);
        }
    }

    /// <summary>
    /// The departure request takes a list, so this team's id is sent as a single-element list.
    /// </summary>
    void ResponseDepartureTeam(bool flag)
    {
        if (!flag) return;

        List<int> sails = new System.Collections.Generic.List<int>();
        sails.Add(curData.id.Value);
        LogNetworkController.instance.DepartureTeamAll(sails, Result_DepartureTeam);
    }

    /// <summary>
    /// On success the returned team ids are requested again so their data, and through onModifyData
    /// this slot, update. Codes -4, -2 and -1 each get their own explanatory message, and anything
    /// else gets a network error.
    /// </summary>
    void Result_DepartureTeam(Log_ProtoBuf_Data.IntegerList data)
    {
        if (data.response.result == 0)
        {
            Singleton<SoundPool>.instance.PlayAudio(Singleton<SoundPool>.instance.snd_team_departure);
            Singleton<TheLog_DataManager>.instance.Request_GetTeam(data.values);
        }
        else if (data.response.result == -4)
        {
            DialogueParameter dm = new DialogueParameter();
            dm.type = DIALOGUE_TYPE.CONFIRM_ONLY;
            dm.spriteName = "icon_border";
            dm.message = Singleton<LocalizeSystem>.instance.GetSystemText("Msg_Desc_NeedRepair");
            PopUpDialogue.instance.AddDialogueParameter(dm);
        }
        else if (data.response.result == -2)
        {
            DialogueParameter dm = new DialogueParameter();
            dm.type = DIALOGUE_TYPE.CONFIRM_ONLY;
            dm.spriteName = "icon_border";
            dm.message = Singleton<LocalizeSystem>.instance.GetSystemText("Msg_Desc_CannotSail_NeedShip");
            PopUpDialogue.instance.AddDialogueParameter(dm);
        }
        else if (data.response.result == -1)
        {
            DialogueParameter dm = new DialogueParameter();
            dm.type = DIALOGUE_TYPE.CONFIRM_ONLY;
            dm.spriteName = "icon_border";
            dm.message = Singleton<LocalizeSystem>.instance.GetSystemText("Msg_Desc_CannotSail_NeedHero");
            PopUpDialogue.instance.AddDialogueParameter(dm);
        }
        else
        {
            DialogueParameter dm = new DialogueParameter();
            dm.type = DIALOGUE_TYPE.CONFIRM_ONLY;
            dm.spriteName = "icon_border";
            dm.message = Singleton<LocalizeSystem>.instance.GetSystemText("Msg_Desc_NetworkProcError");
            PopUpDialogue.instance.AddDialogueParameter(dm);
        }
    }

    /// <summary>
    /// GameProc.CheckReview(false) is called right after the sailback request is sent, without
    /// waiting for its result, and only if a GameProc exists in the scene.
    /// </summary>
    void ResponseSailbackTeam(bool flag)
    {
        if (!flag) return;
        List<int> sails = new System.Collections.Generic.List<int>();
        sails.Add(curData.id.Value);
        LogNetworkController.instance.ReturnTeamAll(sails, Result_SailbackTeam);
        GameProc gm = FindObjectOfType<GameProc>();
        if (gm != null)
        {
            gm.CheckReview(false);
        }
    }

    /// <summary>
    /// Only success is handled: it plays the sailback sound and requests the returned teams again;
    /// other result codes give no feedback.
    /// </summary>
    void Result_SailbackTeam(Log_ProtoBuf_Data.IntegerList data)
    {
        if (data.response.result == 0)
        {
            Singleton<SoundPool>.instance.PlayAudio(Singleton<SoundPool>.instance.snd_team_sailback);
            Singleton<TheLog_DataManager>.instance.Request_GetTeam(data.values);
        }
    }
}
