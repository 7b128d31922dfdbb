/*
 * Collects a memo and hands it to a target GameObject for upload. Request_OpenWithTarget opens
 * only when the user holds item 100 and 50,000 gold, and it stores the target. Register sends the
 * memo to that target by message and closes, and every close clears the target.
 */
using UnityEngine;

public class PopUpWorldTimelineSender : PopUpPanel 
{
    public UISprite spr_Bg;
    public UIInput input_memo;
    GameObject notifyTarget;

    /// <summary>
    /// The background stays hidden until Request_Open.
    /// </summary>
    void Awake()
    {
        spr_Bg.alpha = 0.0f;
    }

    public void OnClick_Register()
    {
        // Without a target the popup only closes.
        if( notifyTarget == null )
        {
            Request_Close();
            return;
        }

        // With DontRequireReceiver, no error is raised if the target has no
        // Upload_WorldTimeline_With_Memo method.
        notifyTarget.SendMessage( "Upload_WorldTimeline_With_Memo", input_memo.value, SendMessageOptions.DontRequireReceiver );
        Request_Close();
    }

    public void OnClick_Cancel()
    {
        Request_Close();
    }

    public void Request_OpenWithTarget( GameObject target )
    {
        if( !Singleton<TheLog_DataManager>.instance.Data_UserInfo.HasItem( 100, 1 ) )
        {
            DialogueParameter dc = new DialogueParameter();
            dc.type = DIALOGUE_TYPE.CONFIRM_ONLY;
            dc.spriteName = "icon_negative";
            dc.message = Singleton<LocalizeSystem>.instance.GetSystemText( "Msg_Desc_NeetItem_HomingPigeon" );
            PopUpDialogue.instance.AddDialogueParameter( dc );
            return;
        }

        if( !Singleton<TheLog_DataManager>.instance.HasGold( 50000 ) )
        {
            DialogueParameter dc = new DialogueParameter();
            dc.type = DIALOGUE_TYPE.CONFIRM_ONLY;
            dc.spriteName = "icon_negative";
            // The amount is passed as ready-made text into the localized message.
            dc.message = string.Format( Singleton<LocalizeSystem>.instance.GetSystemText( "Msg_Desc_NeedGold" ), "50,000" );
            PopUpDialogue.instance.AddDialogueParameter( dc );
            return;
        }

        notifyTarget = target;
        Request_Open();
    }

    public override void Request_Open()
    {
        base.Request_Open();

        spr_Bg.alpha = 1.0f;
        // Clears the memo left from the previous use.
        input_memo.value = string.Empty;
    }

    public override void Request_Close()
    {
        base.Request_Close();

        spr_Bg.alpha = 0.0f;
        notifyTarget = null;
    }
}
