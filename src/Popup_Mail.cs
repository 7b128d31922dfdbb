/*
 * Opening closes the settings popup, shows the list view and asks the server whether an event
 * applies, refreshing user data if so, before it fetches the mail list. Each list response
 * destroys the old rows and builds one MailItem per mail, then resets the scroll view once the
 * table has repositioned. A MailItem click opens the detail view, and RecvMail claims the shown
 * mail, after which inventory, player data and the list are reloaded.
 */
using UnityEngine;
using Log_ProtoBuf_Data;

public class Popup_Mail : PopUpPanel {

    public UIPanel myPanel;
    public GameObject ItemPrefab;
    public UITable ItemListTable;
    public UIScrollView ItemListScrollview;
    public GameObject mailList;
    public MailContent mailContent;

    public override void Request_Open()
    {
        if(FindObjectOfType<PopUpSettings>().isOpen)
            FindObjectOfType<PopUpSettings>().Request_Close();

        base.Request_Open();

        myPanel.alpha = 1;
        mailList.gameObject.SetActive(true);
        CloseDetail();

        // The mail list is requested from the check-event response, so rows appear only after both
        // calls answer.
        LogNetworkController.instance.CheckEvent(Response_CheckEvent);
    }
    void Response_CheckEvent(BoolValue data)
    {
        if (data.response.result == 0 && data.value == true)
            Singleton<TheLog_DataManager>.instance.Request_GetUserData();

        // The list is requested whatever the event check returned, even on a failed result.
        LogNetworkController.instance.GetMailList(Response_GetMailList);
    }
    public override void Request_Close()
    {
        myPanel.alpha = 0;

        // Rows are destroyed on close and rebuilt on every list response.
        foreach (Transform child in ItemListTable.GetChildList())
            Destroy(child.gameObject);

        mailList.gameObject.SetActive(true);
        CloseDetail();

        base.Request_Close();
    }

    void Response_GetMailList(UserMailList list)
    {
        if(list.response.result == 0)
        {
            CloseDetail();

            // Old rows are cleared first, so a null mail list leaves the table empty.
            foreach (Transform child in ItemListTable.GetChildList())
                Destroy(child.gameObject);

            if (list.mails == null)
                return;

            foreach(UserMail data in list.mails)
            {
                GameObject obj = (GameObject)Instantiate(ItemPrefab);
                obj.transform.parent = ItemListTable.transform;
                // Setting transform.parent keeps the world scale, so the local scale is reset to 1
                // here.
                obj.transform.localScale = new Vector3(1, 1, 1);

                MailItem item = obj.GetComponent<MailItem>();
                item.Set(data);
            }

            ItemListTable.repositionNow = true;
            // The handler removes itself after the first reposition, so the scroll view is reset
            // once per rebuild.
            ItemListTable.onReposition += OnRepositionTable;
        }
    }
    
    void OnRepositionTable()
    {
        ItemListTable.onReposition -= OnRepositionTable;
        ItemListScrollview.ResetPosition();
    }

    public void Response_RecvMail(Result result)
    {
        if(result.response.result == 0)
        {
            //선물 수령 성공
            DialogueParameter dp = new DialogueParameter();
            dp.type = DIALOGUE_TYPE.CONFIRM_ONLY;
            dp.spriteName = "icon_positive";
            dp.message = Singleton<LocalizeSystem>.instance.GetSystemText("Msg_Desc_SuccessRecvGift");
            PopUpDialogue.instance.AddDialogueParameter(dp);

            //정보 갱신
            Singleton<TheLog_DataManager>.instance.Request_GetInventory();
            Singleton<TheLog_DataManager>.instance.Request_GetUserPlayerData();
            LogNetworkController.instance.GetMailList(Response_GetMailList);
        }
        else
        {
            //선물 수령 실패
            DialogueParameter dp = new DialogueParameter();
            dp.type = DIALOGUE_TYPE.CONFIRM_ONLY;
            dp.spriteName = "icon_negative";
            dp.message = Singleton<LocalizeSystem>.instance.GetSystemText("Msg_Desc_FailedRecvGift");
            PopUpDialogue.instance.AddDialogueParameter(dp);
        }
    }

    public void ShowMailDetail(UserMail data)
    {
        mailList.SetActive(false);
        mailContent.gameObject.SetActive(true);
        mailContent.Show(data);
    }

    public void RecvMail()
    {
        // Nothing is sent unless mailContent holds a mail.
        if (mailContent == null || mailContent.curData == null)
            return;

        LogNetworkController.instance.RecvMail(mailContent.curData.id, Response_RecvMail);
    }

    public void CloseDetail()
    {
        mailList.gameObject.SetActive(true);
        mailContent.gameObject.SetActive(false);
    }

    /// <summary>
    /// Fetches the list without opening; Response_MailListCheck opens the popup only when at least
    /// one mail exists.
    /// </summary>
    public void CustomShow()
    {
        LogNetworkController.instance.GetMailList(Response_MailListCheck);
    }
    void Response_MailListCheck(UserMailList list)
    {
        if (list.response.result == 0)
        {
            //메일있는지 확인해서 인터페이스 on or off
            if (list.mails == null)
                return;

            if (list.mails.Count > 0)
            {
                Request_Open();
            }
        }
    }
}
