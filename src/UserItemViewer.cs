/*
 * Shows the user's owned items in a grid of ItemSlot objects filtered by sort toggles, with a
 * detail area offering Use, Use Dozen and Sell for the selected item. A slot click goes through
 * OnDetailInfo to SetDetailInfo, which records SelectItemID, and every button handler reads that
 * id. Use and sell requests go to LogNetworkController with a callback. On success the handler
 * first subtracts the count from local user data, then calls SetAllSlots and RefreshDetailInfo so
 * the grid and detail reflect it. Item 70 is routed to the nickname editor instead of the generic
 * use dialog.
 */
using System.Collections.Generic;

using UnityEngine;

public class UserItemViewer : MonoBehaviour
{

    public UISprite detailSprite;
    public UILabel detailName;
    public UILabel detailDescription;
    public UILabel detailCount;
    public TierEdge detailTieredge;
    public UIButton btn_Use;
    public UIButton btn_UseDozen;

    /// <summary>
    /// 0 before any selection and -1 after ClearDetailInfo; RefreshDetailInfo does nothing for
    /// either.
    /// </summary>
    int SelectItemID = 0;
    
    public PopUpNickEditor nickEditor;                     

    public UITable table;
    public ItemSlot prefab;

    public UIButton btn_Sell;

    List<ItemSlot> slotList = new List<ItemSlot>();

    public UIToggle[] sortToggles;
    // 0 : all
    // 1 : box
    // 2 : exchange
    // 3 : normal
    // 4 : special
    // 5 : cash
    private readonly string[] sortTypes = new string[6]{"all", "box", "exchange", "normal", "special", "cash"};
    /// <summary>
    /// Indexes sortToggles and sortTypes alike; 0 shows every owned item, and any other index keeps
    /// only items whose sort_type equals sortTypes[curSort].
    /// </summary>
    private int curSort = 0;
    /// <summary>
    /// Set by SetDetailInfo for items of sort_type exchange, so the use confirmation gets an extra
    /// note.
    /// </summary>
    private bool isExchange = false;

    public PopUpDozenItemOpen DozenItemOpen;
    public TreasureBox tb;

    void Start()
    {
        slotList.Clear();
        var invenItemList = Singleton<CSVDataManager>.instance.GetItemInfoList();
        if (invenItemList != null)
        {
            // The slot count is the item table size plus enough to end on a full row of 6, and a
            // whole extra row when the size is already a multiple of 6: 13 items give 18 slots,
            // and 12 give 18 too. Only owned table items are placed, so the slots cover every
            // entry SetAllSlots can fill.
            for (int i = 0; i < (invenItemList.Count + (6 - (invenItemList.Count % 6))); i++)
            {
                ItemSlot itemSlot = Instantiate(prefab) as ItemSlot;
                itemSlot.transform.parent = table.transform;
                itemSlot.transform.localScale = new Vector3(1, 1, 1);
                itemSlot.uiv = this;
                slotList.Add(itemSlot);
            }
        }
        table.Reposition();
    }

    void ClearAllSlots()
    {
        foreach (ItemSlot slot in slotList)
        {
            // Id -1 marks an empty slot so OnDetailInfo ignores clicks on it.
            slot.SetSlot(string.Empty, 0, 0, -1);
        }
    }

    public void SetAllSlots()
    {
        ClearAllSlots();

        int index = 0;

        var itemList = Singleton<CSVDataManager>.instance.GetItemInfoList();
        // Walks the table from its last row to its first, so later rows appear first in the grid.
        int startIndex = itemList.Count - 1;

        for (int i = startIndex; i >= 0; i--)
        {
            // Only items in the user's dictionary with a count above 0 are placed, packed from
            // slot 0 in order; slots after the last placed one stay cleared.
            if (Singleton<TheLog_DataManager>.instance.Data_UserInfo.items.ContainsKey(itemList[i].id))
            {
                if (Singleton<TheLog_DataManager>.instance.Data_UserInfo.items[itemList[i].id] > 0)
                {
                    if (curSort == 0)
                    {
                        slotList[index++].SetSlot(itemList[i].icon, Singleton<TheLog_DataManager>.instance.Data_UserInfo.items[itemList[i].id],
                             itemList[i].tier, itemList[i].id);
                    }
                    else
                    {
                        if (itemList[i].sort_type == sortTypes[curSort])
                        {
                            slotList[index++].SetSlot(itemList[i].icon, Singleton<TheLog_DataManager>.instance.Data_UserInfo.items[itemList[i].id],
                             itemList[i].tier, itemList[i].id);
                        }
                    }
                }
            }
        }
        GetComponent<UIScrollView>().ResetPosition();
    }



    public void OnDetailInfo(int key)
    {
        if (key == -1) return;

        for (int i = 0; i < slotList.Count; i++)
        {
            // Every slot but those whose id matches loses its check mark, so the selection shows
            // on one item.
            if (key == slotList[i].id) slotList[i].SetCheckMark(true);
            else slotList[i].SetCheckMark(false);
        }

        var item = Singleton<CSVDataManager>.instance.GetItemInfo(key);
        SetDetailInfo(item);
    }

    public void ClearDetailInfo()
    {
        detailSprite.spriteName = string.Empty;
        detailName.text = string.Empty;
        detailCount.text = string.Empty;
        detailDescription.text = string.Empty;
        detailTieredge.BlankEdge();
        // -1 makes RefreshDetailInfo return at once; the three action buttons are hidden next so
        // none of them acts on this id.
        SelectItemID = -1;
        btn_Use.gameObject.SetActive(false);
        btn_UseDozen.gameObject.SetActive(false);
        btn_Sell.gameObject.SetActive(false);

        for (int i = 0; i < slotList.Count; i++)
        {
            slotList[i].SetCheckMark(false);
        }
    }

    public void OnClickSortBtn()
    {
        for (int i = 0; i < sortToggles.Length; i++)
        {
            // The first toggle that is on wins, and if none is on curSort keeps its previous
            // value. The detail is cleared before the rebuild because the selected item may not
            // pass the new filter.
            if (sortToggles[i].value)
            {
                curSort = i;
                break;
            }
        }
        ClearDetailInfo();
        SetAllSlots();
    }

    public void RefreshDetailInfo()
    {
        // Runs after a list change: it clears the detail if the selected item is gone or at zero,
        // otherwise it updates only the count text, so 1234 shows as x1,234 with the current
        // culture's grouping.
        if (SelectItemID <= 0)
            return;

        if (Singleton<TheLog_DataManager>.instance.Data_UserInfo.items.ContainsKey(SelectItemID) == false)
        {
            ClearDetailInfo();
            return;
        }

        if (Singleton<TheLog_DataManager>.instance.Data_UserInfo.items[SelectItemID] <= 0)
        {
            ClearDetailInfo();
            return;
        }

        detailCount.text = string.Format("x{0}", Singleton<TheLog_DataManager>.instance.Data_UserInfo.GetItemCount(SelectItemID).ToString("n0"));
    }


    public void SetDetailInfo(itemTable.Row item)
    {
        detailSprite.spriteName = item.icon;
        detailName.text = item.name;
        detailCount.text = string.Format("x{0}", Singleton<TheLog_DataManager>.instance.Data_UserInfo.GetItemCount(item.id).ToString("n0"));
        detailDescription.text = item.description;
        detailTieredge.SetTierEdge(item.tier);
        SelectItemID = item.id;

        isExchange = (item.sort_type == "exchange") ? true : false;

        // Use shows only for type inventory, and Use Dozen only when such an item is also of
        // sort_type box; Sell shows only when the row's sell field is 1.
        if (item.type == "inventory")
        {
            if(item.sort_type == "box")
            {
                btn_UseDozen.gameObject.SetActive(true);
            }
            else
            {
                btn_UseDozen.gameObject.SetActive(false);
            }
            btn_Use.gameObject.SetActive(true);
        }
        else
        {
            btn_UseDozen.gameObject.SetActive(false);
            btn_Use.gameObject.SetActive(false);
        }

        if(item.sell == 1)
            btn_Sell.gameObject.SetActive(true);
        else
            btn_Sell.gameObject.SetActive(false);
    }

    public void ReturnChangeName(string name)
    {
        // OnClickUseButton hands nickEditor this GameObject and this method's name as a string, so
        // the name must stay in step with that string.
        LogNetworkController.instance.SetNickname(name, Response_SetNickname);
    }

    public void Response_SetNickname(Log_ProtoBuf_Data.StringValue data)
    {
        // On success the new name is stored locally, one of item 70 is taken away and the list and
        // detail are refreshed; if that was the last one, RefreshDetailInfo clears the detail.
        if (data.response.result == (int)LOG_RESULT.RESULT_SUCCESS)
        {
            Singleton<SoundPool>.instance.PlayAudio(Singleton<SoundPool>.instance.snd_roll_ready);

            // 유저 인포 변경
            Singleton<TheLog_DataManager>.instance.Data_UserInfo.name.Value = data.value;

            // 아이템 갯수 차감
            Singleton<TheLog_DataManager>.instance.Data_UserInfo.AddItem(70, -1);

            // 아이템 리스트 리프레쉬
            SetAllSlots();
            RefreshDetailInfo();
        }
        else if (data.response.result == (int)LOG_RESULT.RESULT_ERROR_PROTOCOLSTRUCT)
        {
            // A protocol-structure error gets the generic network message.
            DialogueParameter param = new DialogueParameter();
            param.type = DIALOGUE_TYPE.CONFIRM_ONLY;
            param.spriteName = "icon_border";
            param.message = Singleton<LocalizeSystem>.instance.GetSystemText("Msg_Desc_NetworkProcError");
            PopUpDialogue.instance.AddDialogueParameter(param);
        }
        else
        {
            // Any other failure reports that the user lacks item 70, using its localized name.
            itemTable.Row itemInfo = Singleton<CSVDataManager>.instance.GetItemInfo(70);

            DialogueParameter param = new DialogueParameter();
            param.type = DIALOGUE_TYPE.CONFIRM_ONLY;
            param.spriteName = "icon_border";
            param.message = itemInfo.name + " " + Singleton<LocalizeSystem>.instance.GetSystemText("Msg_Desc_NotHaveItem");
            PopUpDialogue.instance.AddDialogueParameter(param);
        }
    }
    public void OnClickUseButton()
    {
        // Item 70 opens the nickname editor; its use is then requested through SetNickname, not
        // UseItem.
        if(SelectItemID == 70)
        {
            nickEditor.OpenEditor(gameObject, "ReturnChangeName");
        }
        else
        {
            DialogueParameter param = new DialogueParameter();
            param.type = DIALOGUE_TYPE.YES_OR_NO;
            // target and methodName give the answer handler, ResponseUseItem(bool), by its name as
            // a string.
            param.target = this.gameObject;
            param.spriteName = "icon_border";
            param.message = detailName.text + " " + Singleton<LocalizeSystem>.instance.GetSystemText("Msg_Desc_UseItem");
            if(isExchange)
            {
                param.message += string.Format("\n\n{0}", Singleton<LocalizeSystem>.instance.GetSystemText("Msg_Desc_UseExchangeItemInfo"));
            }
            param.methodName = "ResponseUseItem";
            PopUpDialogue.instance.AddDialogueParameter(param);
        }
    }

    public void OnClickUseDozenButton()
    {
        DozenItemOpen.OpenPanel(SelectItemID);
    }

    public void ResponseUseItem(bool flag)
    {
        if(flag == false)
        {
            return;
        }

        // One unit of the selected item is used, and the server reply goes to Result_UseItem.
        LogNetworkController.instance.UseItem(SelectItemID, 1, Result_UseItem);
    }

    public void OnClickSellButton()
    {
        // The sell popup is searched for anywhere in the scene; without one, the click does
        // nothing.
        PopUpItemSellBuy popup = UnityEngine.GameObject.FindObjectOfType<PopUpItemSellBuy>();
        if (popup != null)
        {
            int count = Singleton<TheLog_DataManager>.instance.Data_UserInfo.GetItemCount(SelectItemID);
            // The popup gets the owned count and Result_SellItem as its reply callback.
            popup.ShowPopup(PopUpItemSellBuy.Type.Sell, SelectItemID, count, new System.Action<Log_ProtoBuf_Data.ItemParm>(Result_SellItem));
        }
    }

    void Result_SellItem(Log_ProtoBuf_Data.ItemParm data)
    {
        // The popup is closed first, whatever the result.
        PopUpItemSellBuy popup = GameObject.FindObjectOfType<PopUpItemSellBuy>();
        if (popup != null)
        {
            popup.Request_Close();
        }

        if (data.response.result == (int)LOG_RESULT.RESULT_SUCCESS)
        {
            // The sold count is taken off locally before the rebuild, then full player data is
            // requested from the server.
            Singleton<TheLog_DataManager>.instance.Data_UserInfo.AddItem(data.itemId, -data.count);

            // 아이템 리스트 리프레쉬
            SetAllSlots();
            RefreshDetailInfo();

            Singleton<TheLog_DataManager>.instance.Request_GetUserPlayerData(true, null);
        }
        else if (data.response.result == (int)LOG_RESULT.RESULT_ERROR_STORE_ITEMCOUNT
           || data.response.result == (int)LOG_RESULT.RESULT_ERROR_FAIL)
        {
            // A count error or a generic failure reads as not having the item; an event failure
            // says the item can't be sold.
            DialogueParameter param = new DialogueParameter();
            param.type = DIALOGUE_TYPE.CONFIRM_ONLY;
            param.spriteName = "icon_border";
            param.message = Singleton<LocalizeSystem>.instance.GetSystemText("Msg_Desc_NotHaveItem");
            PopUpDialogue.instance.AddDialogueParameter(param);
        }
        else if(data.response.result == (int)LOG_RESULT.RESULT_ERROR_EVENT_FAIL)
        {
            DialogueParameter param = new DialogueParameter();
            param.type = DIALOGUE_TYPE.CONFIRM_ONLY;
            param.spriteName = "icon_border";
            param.message = Singleton<LocalizeSystem>.instance.GetSystemText("Msg_Desc_DoNotSell");
            PopUpDialogue.instance.AddDialogueParameter(param);
        }
    }

    public void Request_OpenBoxAndArtifactStraight(int itemid)
    {
        // Uses one of the given item rather than the selection and shares Result_UseItem;
        // SelectItemID is unchanged, so the later RefreshDetailInfo updates whichever item is
        // selected.
        LogNetworkController.instance.UseItem(itemid, 1, Result_UseItem);
    }

    void Result_UseItem(Log_ProtoBuf_Data.ItemUseResult data)
    {
        if (data.response.result == (int)LOG_RESULT.RESULT_SUCCESS)
        {
            itemTable.Row itemInfo = Singleton<CSVDataManager>.instance.GetItemInfo(data.itemId);
            // count times repeat is subtracted: a count of 1 repeated 10 times removes 10.
            Singleton<TheLog_DataManager>.instance.Data_UserInfo.AddItem(data.itemId, -data.count * data.repeat);

            // 아이템 리스트 리프레쉬
            SetAllSlots();
            RefreshDetailInfo();

            LogAchievements.UnlockUseItemAchievement(data.itemId);
            
            // Items whose effect contains treasure play the TreasureBox reveal; the rest show a
            // success dialog and reload data from the server.
            if (itemInfo.effect.Contains("treasure"))
            {
                // Gold 삭감
                Singleton<TheLog_DataManager>.instance.UpdateGold(-data.cost);

                // Only results[0] is read, so a reply needs at least one result. Gold wins over
                // items, and items over artifacts; for items and artifacts the loop keeps the last
                // dictionary entry enumerated, with an artifact's value stored as grade.
                TreasureBox.TBResult result = new TreasureBox.TBResult();
                result.resultType = data.results[0].type;
                if (result.resultType == Log_ProtoBuf_Data.ItemUseEffect.ResultType.GOODS)
                {
                    if (data.results[0].goods.gold > 0)
                    {
                        result.goodsType = "gold";
                        result.resultValue = data.results[0].goods.gold;
                    }
                    else if (data.results[0].goods.items != null && data.results[0].goods.items.Count > 0)
                    {
                        result.goodsType = "item";
                        foreach (KeyValuePair<int, int> temp in data.results[0].goods.items)
                        {
                            result.resultValue = temp.Key;
                        }
                    }
                    else if (data.results[0].goods.artifacts != null && data.results[0].goods.artifacts.Count > 0)
                    {
                        result.goodsType = "artifact";
                        foreach (KeyValuePair<int, int> temp in data.results[0].goods.artifacts)
                        {
                            result.resultValue = temp.Key;
                            result.grade = temp.Value;
                        }
                    }
                }
                else
                {
                    // Non-goods results carry their number in value.
                    result.resultValue = data.results[0].value;
                }
                // The last argument is true when effect also contains cost, the same reply whose
                // cost was deducted above.
                tb.OpenTreasureBox(itemInfo.id, result, itemInfo.tier, (itemInfo.effect.Contains("cost")) ? true : false);
            }
            else
            {
                DialogueParameter param = new DialogueParameter();
                param.type = DIALOGUE_TYPE.CONFIRM_ONLY;
                param.spriteName = "icon_border";
                param.message = itemInfo.name + "  " + Singleton<LocalizeSystem>.instance.GetSystemText("Msg_Desc_UseItemSuccess");
                PopUpDialogue.instance.AddDialogueParameter(param);

                // Besides the local change, player data and inventory are reloaded from the
                // server, and the hero list too when the first result grants heroes.
                Singleton<TheLog_DataManager>.instance.Request_GetUserPlayerData(true, null);
                Singleton<TheLog_DataManager>.instance.Request_GetInventory(true, this.gameObject);
                if(data.results[0].type == Log_ProtoBuf_Data.ItemUseEffect.ResultType.GOODS)
                {
                    if(data.results[0].goods.heroes != null && data.results[0].goods.heroes.Count > 0)
                    {
                        Singleton<TheLog_DataManager>.instance.Request_GetHeroList(true);
                    }
                }
            }
            
        }
        else if (data.response.result == (int)LOG_RESULT.RESULT_ERROR_STORE_ITEMCOUNT)
        {
            // A count error reads as not having the item; any other failure gets a generic
            // use-failed message.
            DialogueParameter param = new DialogueParameter();
            param.type = DIALOGUE_TYPE.CONFIRM_ONLY;
            param.spriteName = "icon_border";
            param.message = Singleton<LocalizeSystem>.instance.GetSystemText("Msg_Desc_NotHaveItem");
            PopUpDialogue.instance.AddDialogueParameter(param);
        }
        else
        {
            DialogueParameter param = new DialogueParameter();
            param.type = DIALOGUE_TYPE.CONFIRM_ONLY;
            param.spriteName = "icon_border";
            param.message = Singleton<LocalizeSystem>.instance.GetSystemText("Msg_Desc_UseItemFail");
            PopUpDialogue.instance.AddDialogueParameter(param);
        }
    }

    void NotifyGetInventory()
    {
        // Rebuilds the grid and the detail count from the current local user data.
        SetAllSlots();
        RefreshDetailInfo();
    }
}
