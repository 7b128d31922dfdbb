/*
 * Confirms buying one more hero slot and handles the server's reply. Opening looks up the cost of
 * the next extension. If there is none, the slots are full: an error dialogue is shown and the
 * panel's sprite stays hidden. Yes sends the purchase, and the response closes the panel before
 * reporting success or a specific failure.
 */
using UnityEngine;
using Log_ProtoBuf_Data;

public class Popup_HeroMaxExtend : PopUpPanel
{
    public UISprite spr_main;
    public UILabel lbl_desc;
    
	public override void Request_Open()
    {
        base.Request_Open();
        // The cost is looked up for the next extension step, which is the current count plus 1.
        // For example, after 2 extensions it uses step 3.
        int cost = Singleton<CSVDataManager>.instance.GetHeroSlotExtendCost(Singleton<TheLog_DataManager>.instance.Data_UserInfo.heroslotextendcount.Value + 1);
        // A cost of 0 or less is treated as having no more extensions.
        if (cost > 0)
        {
            lbl_desc.text = string.Format(Singleton<LocalizeSystem>.instance.GetSystemText("Msg_HeroMaxExtend_Desc"), cost);
        }
        else
        {
            DialogueParameter DP = new DialogueParameter();
            DP.type = DIALOGUE_TYPE.CONFIRM_ONLY;
            DP.spriteName = "icon_border";
            DP.message = Singleton<LocalizeSystem>.instance.GetSystemText("Msg_Error_HeroMaxExtend_Full");
            PopUpDialogue.instance.AddDialogueParameter(DP);
            return;
        }
        // The sprite becomes visible only once a valid cost is shown.
        spr_main.alpha = 1;
    }

    public override void Request_Close()
    {
        base.Request_Close();

        spr_main.alpha = 0;
    }
    
    public void OnClick_Yes()
    {
        LogNetworkController.instance.HeroSlotExtension(Response_HeroMaxExtend);
    }

    public void OnClick_No()
    {
        Request_Close();
    }

    /// <summary>
    /// The panel closes first whatever the result. Success refetches the user's player data so the
    /// new slot count and spent currency show. ERROR_3_0701 reports full slots, ERROR_3_0901 shows
    /// the shop dialogue already set up as DP_NED_SHOP, and anything else shows a network error.
    /// </summary>
    void Response_HeroMaxExtend(Int32Value value)
    {
        Request_Close();

        if (value.response.result == (int)Define.RESULT_CODE.SUCCESS)
        {
            Singleton<TheLog_DataManager>.instance.Request_GetUserPlayerData();

            DialogueParameter DP = new DialogueParameter();
            DP.type = DIALOGUE_TYPE.CONFIRM_ONLY;
            DP.spriteName = "icon_border";
            DP.message = Singleton<LocalizeSystem>.instance.GetSystemText("Msg_HeroMaxExtend_Success");
            PopUpDialogue.instance.AddDialogueParameter(DP);
        }
        else if (value.response.result == (int)Define.RESULT_CODE.ERROR_3_0701)
        {
            DialogueParameter DP = new DialogueParameter();
            DP.type = DIALOGUE_TYPE.CONFIRM_ONLY;
            DP.spriteName = "icon_border";
            DP.message = Singleton<LocalizeSystem>.instance.GetSystemText("Msg_Error_HeroMaxExtend_Full");
            PopUpDialogue.instance.AddDialogueParameter(DP);
        }
        else if(value.response.result == (int)Define.RESULT_CODE.ERROR_3_0901)
        {
            PopUpDialogue.instance.AddDialogueParameter(PopUpDialogue.instance.DP_NED_SHOP);
        }
        else
        {
            DialogueParameter DP = new DialogueParameter();
            DP.type = DIALOGUE_TYPE.CONFIRM_ONLY;
            DP.spriteName = "icon_border";
            DP.message = Singleton<LocalizeSystem>.instance.GetSystemText("Msg_Desc_NetworkProcError");
            PopUpDialogue.instance.AddDialogueParameter(DP);
        }
    }
}
