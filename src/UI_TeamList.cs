/*
 * Lists the teams of one type, chosen by teamType, by moving TeamItem objects from a table of
 * locked slots into a table of open slots as teams appear. Start binds each child of
 * parentLockTable as a locked slot. Each enable starts a coroutine that binds to the matching team
 * list from TheLog_DataManager, subscribes AddTeamData to its onAddTeam and replays the teams
 * already present. Opening a new slot goes through a yes/no dialogue, a gold check and a network
 * request whose success asks the data manager for the new team.
 */
using UnityEngine;
using System.Collections;

using System.Collections.Generic;


public class UI_TeamList : DataPanel_Base
{
    public TheLogData.HeroTeam_Type teamType;

    public GameObject itemPrefab;
    public UIScrollView scrollView;
    public UITable parentTable;
    public UITable parentOpenTable;
    public UITable parentLockTable;
    public PopUpTeamDetail teamDetail;
    public UIWidget viewWidget;
    public GameObject themeObj;
                    
    TheLogData.TeamList curData;
    public int SlotLimit = 10;
    /// <summary>
    /// Keyed by team id so a team never takes a second slot. lockItems holds the slots still
    /// locked, which keep showing the cost of the next team.
    /// </summary>
    Dictionary<int, TeamItem> dicTeamItem = new Dictionary<int, TeamItem>();
    List<TeamItem> lockItems = new List<TeamItem>();

    void Start()
    {
        for (int i = 0; i < parentLockTable.transform.childCount; i++)
        {
            TeamItem tempItem = parentLockTable.transform.GetChild(i).GetComponent<TeamItem>();
            if (tempItem == null) continue;

            tempItem.SetItem(this);
            tempItem.SetAddTeamCost(0);

            lockItems.Add(tempItem);
        }

        // Whenever either inner table repositions, the outer table is repositioned and the scroll
        // view is reset to match.
        parentLockTable.onReposition += OnTableReposition;
        parentOpenTable.onReposition += OnTableReposition;
    }

    /// <summary>
    /// Raises the party enabled event.
    /// </summary>
    public override void Open_Panel()
    {

    }

    /// <summary>
    /// Raises the party disabled event.
    /// </summary>
    public override void Close_Panel(bool isEffect = true)
    {

    }

    void OnEnable()
    {
        DataBind();
    }

    void OnDestroy()
    {
        if (curData != null)
        {
            curData.onAddTeam -= AddTeamData;
        }
    }

    public override void DataBind()
    {
        StartCoroutine(RefreshData());
    }

    /// <summary>
    /// Waits one frame before binding. The previous team list is unsubscribed first, so re-enabling
    /// does not leave two AddTeamData handlers on it; a teamType outside the three cases keeps the
    /// current list.
    /// </summary>
    IEnumerator RefreshData()
    {
        yield return null;

        if (curData != null)
        {
            curData.onAddTeam -= AddTeamData;
        }

        switch (teamType)
        {
            case TheLogData.HeroTeam_Type.Type_Battle:
                curData = Singleton<TheLog_DataManager>.instance.Data_TeamBattle;
                break;
            case TheLogData.HeroTeam_Type.Type_Trade:
                curData = Singleton<TheLog_DataManager>.instance.Data_TeamTrade;
                break;
            case TheLogData.HeroTeam_Type.Type_Explore:
                curData = Singleton<TheLog_DataManager>.instance.Data_TeamExplore;
                break;
        }

        if (curData != null)
        {
            curData.onAddTeam += AddTeamData;

            foreach (var item in curData.TeamDic)
            {
                AddTeamData(item.Value);
            }
        }
    }

    void AddTeamData(TheLogData.Team data)
    {
        // Always takes the first remaining locked slot and moves it under the open table.
        // Reparenting in Unity keeps world scale, so localScale is set back to 1 afterwards.
        if(parentLockTable.transform.childCount > 0 && !dicTeamItem.ContainsKey(data.id.Value))
        {
            GameObject tempObj = parentLockTable.transform.GetChild(0).gameObject;

            if(data == null)
            {
                tempObj.transform.parent = parentLockTable.transform;
            }
            else
            {
                tempObj.transform.parent = parentOpenTable.transform;
            }
            tempObj.transform.localScale = new Vector3(1, 1, 1);

            TeamItem tempItem = tempObj.GetComponent<TeamItem>();
            if (tempItem != null)
            {
                tempItem.SetItem(this, data);
                tempItem.SetTierEdges();
            }

            // The slot leaves the locked list, and every slot still locked is shown the current
            // cost of adding a team.
            dicTeamItem.Add(data.id.Value, tempItem);
            lockItems.Remove(tempItem);
            for (int i = 0; i < lockItems.Count; i++)
			{
            	lockItems [i].SetAddTeamCost (curData.GetAddTeamCost ());
			}

            // Repositioning both tables raises their onReposition, which also refreshes the outer
            // table and the scroll view.
            parentOpenTable.repositionNow = true;
            parentLockTable.repositionNow = true;
        }
    }

    void OnTableReposition()
    {
        parentTable.repositionNow = true;
        scrollView.ResetPosition();
    }

    public void AddOpenSlot()
    {
        DialogueParameter dm = new DialogueParameter();
        dm.type = DIALOGUE_TYPE.YES_OR_NO;
        dm.target = this.gameObject;
        dm.message = Singleton<LocalizeSystem>.instance.GetSystemText("Msg_Desc_TeamSlotOpen");
        dm.methodName = "ResponseAddOpenSlot";
        dm.spriteName = "icon_unlock";
        PopUpDialogue.instance.AddDialogueParameter(dm);
    }

    void ResponseAddOpenSlot(bool b)
    {
        if (!b) return;

        if (Singleton<TheLog_DataManager>.instance.HasGold(curData.GetAddTeamCost()))
        {
            // The slot type sent to the server is the teamType value plus 1, except for
            // Type_Explore, which adds 2.
            int teamType = this.teamType == TheLogData.HeroTeam_Type.Type_Explore ? (int)this.teamType + 2 : (int)this.teamType + 1;
            LogNetworkController.instance.AddTeamSlot(teamType, Result_AddTeamSlot);
        }
        else
        {
            PopUpDialogue.instance.MoveToNegShop();
        }
    }

    /// <summary>
    /// Result 0 requests the new team by the returned id, which reaches AddTeamData through
    /// onAddTeam, and refreshes player data; -2 sends the player to the shop; other codes show a
    /// network error.
    /// </summary>
    void Result_AddTeamSlot(Log_ProtoBuf_Data.Int32Value data)
    {
        if (data.response.result == 0)
        {
            Singleton<TheLog_DataManager>.instance.Request_GetTeam(data.value);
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
            dm.spriteName = "icon_border";
            dm.message = Singleton<LocalizeSystem>.instance.GetSystemText("Msg_Desc_NetworkProcError");
            PopUpDialogue.instance.AddDialogueParameter(dm);
        }
    }

    /// <summary>
    /// Opens the team detail popup for this list's team type and the clicked team's id.
    /// </summary>
    public void OpenSlotInfo(int ID)
    {
        teamDetail.OpenPopup(teamType, ID);
    }
}
