/*
 * Sorts ships and shows a detail panel for one ship. ShipComparer orders ships by tier and then
 * rank. ShipSelectView fills its labels from the ship data and the ship's team. It runs in select
 * mode when given a target, which is sent the picked ship's uid through SendMessage, and otherwise
 * in remove mode. Removal asks for confirmation, then asks the server to delete the ship and
 * refetches the ship and user data. Closing clears the shown ship, so the next ShowShipInfo starts
 * fresh.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using Log_ProtoBuf_Data;
using ProtoBuf;

public class ShipComparer : IComparer<TheLogData.Ship>
{
    /// <summary>
    /// Higher tiers come first; within a tier, ranks are compared as strings. For example, tier 5
    /// sorts before tier 3, and at the same tier rank "a" sorts before "b".
    /// </summary>
    public int Compare(TheLogData.Ship x, TheLogData.Ship y)
    {
        if (x.tier == y.tier)
        {
            return string.Compare(x.rank, y.rank);
        }
        return x.tier > y.tier ? -1 : x.tier < y.tier ? 1 : 0;
    }
}

public class ShipSelectView : PopUpPanel
{
    public UIWidget widget;
    public UILabel lblName;
    public UISprite sprShip;
    public UISprite sprRank;
    public UILabel lblCapacity;
    public UILabel lblDurability;
    public UILabel lblSpeed;
    public UILabel lblLdgGold;
    public UILabel lblLdgItem;
    public UILabel lblBp;
    public UILabel lblTp;
    public UILabel lblEp;
    public UIButton btn_Select;
    public UIButton btn_Remove;
    public UILabel lbl_btnSelect;
    public SideMenuDock smd;
    /// <summary>
    /// Ship now shown; it is cleared on close. ShowShipInfo compares against it so that clicking
    /// the same ship again closes the panel.
    /// </summary>
    private TheLogData.Ship curData;

    /// <summary>
    /// Object that receives the SelectShip message; while it is set, the panel is in select mode.
    /// </summary>
    private GameObject SelectModeTarget;
    public TheLogData.Team CurTeam;

    /// <summary>
    /// One colour per rank index from 0 to 4, built in Awake and used to tint the rank icon.
    /// </summary>
    Color[] tier_colors = new Color[5];

    void Awake()
    {
        widget.alpha = 0;
        // Each hex string holds four bytes in RGBA order, which become the channels of a Color32.
        byte[] c1 = ConvertHex.ToHexBytes("807E83FF");
        byte[] c2 = ConvertHex.ToHexBytes("89F85EFF");
        byte[] c3 = ConvertHex.ToHexBytes("68F2FFFF");
        byte[] c4 = ConvertHex.ToHexBytes("A882F9FF");
        byte[] c5 = ConvertHex.ToHexBytes("F88711FF");
        tier_colors[0] = new Color32(c1[0], c1[1], c1[2], c1[3]);
        tier_colors[1] = new Color32(c2[0], c2[1], c2[2], c2[3]);
        tier_colors[2] = new Color32(c3[0], c3[1], c3[2], c3[3]);
        tier_colors[3] = new Color32(c4[0], c4[1], c4[2], c4[3]);
        tier_colors[4] = new Color32(c5[0], c5[1], c5[2], c5[3]);
    }

    /// <summary>
    /// Select mode shows only the select button, and any other mode shows only the remove button.
    /// </summary>
    public void SetSelectMode(GameObject target, TheLogData.Team team)
    {
        SelectModeTarget = target;
        CurTeam = team;

        btn_Select.gameObject.SetActive(IsSelectMode());
        btn_Remove.gameObject.SetActive(!IsSelectMode());
    }

    public bool IsSelectMode()
    {
        if (SelectModeTarget == null) return false;
        return true;
    }

    /// <summary>
    /// A ship already on CurTeam sends -1, which deselects it; any other ship sends its uid and
    /// advances the ship-selection tutorial step. Both close this panel and the side menu dock.
    /// </summary>
    public void OnClickSelectBtn()
    {
        if (SelectModeTarget == null) return;
        
        if (curData.teamid == CurTeam.id.Value)
        {
            SelectModeTarget.SendMessage("SelectShip", -1);
        }
        else
        {
            SelectModeTarget.SendMessage("SelectShip", curData.uid);
            Singleton<TutorialManager>.instance.Check((int)TutorialManager.TUTORIAL_MOMENT.SELECT_A_SHIP);
        }

        Request_Close();
        smd.Request_Close();
    }

    /// <summary>
    /// Only ships on no team (teamid -1) can be sold. The offered amount is build_gold / 4 with
    /// integer division, so 1003 gives 250.
    /// </summary>
    public void OnClickRemoveBtn()
    {
        if (curData.teamid != -1) return;

        shipTable.Row data = Singleton<CSVDataManager>.instance.GetShipInfo(curData.dataid);
        DialogueParameter DP = new DialogueParameter();
        DP.type = DIALOGUE_TYPE.YES_OR_NO;
        DP.spriteName = "icon_negative";
        DP.target = this.gameObject;
        // The dialogue calls RemoveDP_Response by this name with the player's answer.
        DP.methodName = "RemoveDP_Response";
        DP.message = string.Format(Singleton<LocalizeSystem>.instance.GetSystemText("Msg_Desc_SellShip"), data.build_gold / 4);
        PopUpDialogue.instance.AddDialogueParameter(DP);
    }

    void RemoveDP_Response(bool result)
    {
        if (result == false) return;

        LogNetworkController.instance.RemoveShip(curData.uid, Result_RemoveShip);
    }

    /// <summary>
    /// A successful sale refetches the ship list and player data so the removed ship and the refund
    /// both appear.
    /// </summary>
    void Result_RemoveShip(Int32Value data)
    {
        if (data.response.result == (int)Define.RESULT_CODE.SUCCESS)
        {
            Singleton<TheLog_DataManager>.instance.Request_GetShipList();
            Singleton<TheLog_DataManager>.instance.Request_GetUserPlayerData();

            Request_Close();
        }
        else
        {
            DialogueParameter DP = new DialogueParameter();
            DP.type = DIALOGUE_TYPE.CONFIRM_ONLY;
            DP.spriteName = "icon_negative";
            DP.message = Singleton<LocalizeSystem>.instance.GetSystemText("Msg_Desc_CannotRemoveShip");
            PopUpDialogue.instance.AddDialogueParameter(DP);
        }
    }

    /// <summary>
    /// Clicking the ship already shown while the panel is open closes the panel; otherwise the
    /// panel refreshes, and it opens only if it was closed.
    /// </summary>
    public void ShowShipInfo(int id)
    {
        if (isOpen && curData != null && curData == Singleton<TheLog_DataManager>.instance.Data_Ship.GetShip(id))
        {
            Request_Close();
            return;
        }

        curData = Singleton<TheLog_DataManager>.instance.Data_Ship.GetShip(id);
        if (curData == null) return;

        shipTable.Row data = Singleton<CSVDataManager>.instance.GetShipInfo(curData.dataid);
        if (data != null)
        {
            lblName.text = data.name;
            sprShip.spriteName = data.img;
        }

        if (IsSelectMode())
        {
            if (curData.teamid == CurTeam.id.Value)
            {
                lbl_btnSelect.text = Singleton<LocalizeSystem>.instance.GetSystemText("Ship_DeselectBtn");
            }
            else
            {
                lbl_btnSelect.text = Singleton<LocalizeSystem>.instance.GetSystemText("Ship_SelectBtn");
            }
        }

        // Rank letters a to e map to colours 4 down to 0; any other rank keeps tmp at 0.
        sprRank.spriteName = "icon_rank_" + curData.rank.ToLower();
        int tmp = 0;
        switch (curData.rank.ToLower())
        {
            case "a":
                tmp = 4;
                break;
            case "b":
                tmp = 3;
                break;
            case "c":
                tmp = 2;
                break;
            case "d":
                tmp = 1;
                break;
            case "e":
                tmp = 0;
                break;
        }
        sprRank.color = tier_colors[tmp];

        // A ship on a team shows that team's cost against its maximum; a free ship shows only its
        // own maxCost.
        TheLogData.Team teamdata = Singleton<TheLog_DataManager>.instance.GetTeamData(curData.teamid);
        if(teamdata != null)
        {
           lblCapacity.text = string.Format("{0} / {1}", teamdata.cost, teamdata.maxCost);
        }
        else
        {
            lblCapacity.text = string.Format("{0}", curData.maxCost);
        }

        
        lblDurability.text = curData.durability.ToString("n0");
        // Speed is in seconds and is split for display; for example, 125 gives 2 minutes 5
        // seconds.
        int min = curData.speed / 60;
        int sec = curData.speed % 60;
        lblSpeed.text = string.Format(Singleton<LocalizeSystem>.instance.GetSystemText("MinSec"), min, sec);

        lblLdgGold.text = curData.ldgGold.ToString("n0");
        lblLdgItem.text = curData.ldgItem.ToString("n0");

        lblBp.text = curData.bp.ToString("n0");
        lblTp.text = curData.tp.ToString("n0");
        lblEp.text = curData.ep.ToString("n0");

        btn_Select.gameObject.SetActive(IsSelectMode());
        btn_Remove.gameObject.SetActive(!IsSelectMode());

        // A ship on a team gets a coloured sailing tag appended in NGUI colour markup, which [-]
        // ends. Its remove button is hidden even outside select mode.
        if (curData.teamid != -1)
        {
            lblName.text += "[81FF9CFF]" + Singleton<LocalizeSystem>.instance.GetSystemText("Ship_Sailing") + "[-]";
            btn_Remove.gameObject.SetActive(false);
        }

        if (isOpen) return;
        Request_Open();
    }

    void ClearShipInfo()
    {
        lblName.text = string.Empty;
        sprShip.spriteName = string.Empty;
        sprRank.spriteName = string.Empty;
        lblCapacity.text = string.Empty;
        lblDurability.text = string.Empty;
        lblSpeed.text = string.Empty;
        lblLdgGold.text = string.Empty;
        lblLdgItem.text = string.Empty;
        lblBp.text = string.Empty;
        lblTp.text = string.Empty;
        lblEp.text = string.Empty;

        curData = null;
    }

    public override void Request_Open()
    {
        base.Request_Open();
    }

    public override void Request_Close()
    {
        base.Request_Close();
    }

    public override void Open_Panel()
    {
        base.Open_Panel();
        Singleton<TutorialManager>.instance.Check((int)TutorialManager.TUTORIAL_MOMENT.OPEN_SHIP_SELECT);

        widget.alpha = 1;
    }

    /// <summary>
    /// Clearing curData on close means reopening with the same id shows the ship rather than
    /// closing the panel.
    /// </summary>
    public override void Close_Panel(bool isEffect = true)
    {
        base.Close_Panel(isEffect);

        widget.alpha = 0;
        ClearShipInfo();
    }
}
