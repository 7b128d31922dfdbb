/*
 * Popup for posting a custom message to the world timeline. Opening requires HasItem(100, 1) to
 * pass; otherwise a confirm-only dialogue is queued and the panel stays shut. Register sends the
 * text through the scene's WordFiltering, and only the callback's result is uploaded.
 */
using UnityEngine;

public class PopUpCustomMessanger : PopUpPanel 
{
    public UISprite spr_Bg;
    public UIInput input_customMessage;
    public UILabel label_nickname;
    public UILabel label_teamname;

    public void OnClick_Register()
    {
        // With no WordFiltering in the scene, the click does nothing and no message is sent.
        WordFiltering filtering = GameObject.FindObjectOfType<WordFiltering>();
        if (filtering == null)
            return;

        filtering.GenerateWord(input_customMessage.value, new System.Action<string>(Callback_GenerateWord));
    }

    /// <summary>
    /// The filtered text, not the raw input, is uploaded, and the panel stays open afterwards.
    /// </summary>
    void Callback_GenerateWord(string text)
    {
        Singleton<FloatingActionButton>.instance.Request_UploadWorldTimeline(text);
    }

    public void OnClick_Cancel()
    {
        Request_Close();
    }

    private void Awake()
    {
        spr_Bg.alpha = 0f;
    }

    public override void Request_Open()
    {
        if (false == Singleton<TheLog_DataManager>.instance.Data_UserInfo.HasItem(100, 1)) {
            DialogueParameter mDialogue = new DialogueParameter();
            mDialogue.type = DIALOGUE_TYPE.CONFIRM_ONLY;
            mDialogue.spriteName = "icon_negative";
            mDialogue.message = string.Format(Singleton<LocalizeSystem>.instance.GetSystemText("Msg_Desc_NeetItem_HomingPigeon"));
            PopUpDialogue.instance.AddDialogueParameter(mDialogue);
            return;
        }

        base.Request_Open();
        
    }

    public override void Request_Close()
    {
        base.Request_Close();
    }

    /// <summary>
    /// Fields are reset here and the input gets focus, so typing can start at once.
    /// </summary>
    public override void Open_Panel()
    {
        base.Open_Panel();
        spr_Bg.alpha = 1.0f;
        input_customMessage.value = string.Empty;
        label_nickname.text = Singleton<TheLog_DataManager>.instance.Data_UserInfo.name.Value;
        label_teamname.text = string.Format("@{0}", Singleton<TheLog_DataManager>.instance.Data_UserInfo.GetTitleText());

        input_customMessage.isSelected = true;
    }

    public override void Close_Panel(bool isEffect = true)
    {
        base.Close_Panel(isEffect);
        spr_Bg.alpha = 0f;
    }
}
