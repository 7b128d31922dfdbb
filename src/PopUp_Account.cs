/*
 * Shows whether Google and Facebook are linked to the account, links an unlinked one, and logs
 * out. Init marks both as unlinked at Start. Each Request_Open asks the server for account info,
 * and Response_AccountInfo then sets the icons. The button handlers read the current icon sprite
 * name as state, and act only while it shows the disabled icon. Linking goes through a permission
 * check and token callback for Google, or a login callback for Facebook, then LinkAccount; on
 * success a dialogue's confirmation runs the full logout.
 */
using UnityEngine;

public class PopUp_Account : PopUpPanel
{
    public UISprite spr_panel;

    public UISprite spr_icon_001;
    public UILabel lbl_status_001;
    public UISprite spr_icon_002;
    public UILabel lbl_status_002; 

    public UILabel lbl_introduce;
    public UILabel lbl_desc;
    public UILabel lbl_logout;

    void Start()
    {
        Init();
    }

    void Init()
    {
        spr_icon_001.spriteName = "icon_google_disable";
        spr_icon_002.spriteName = "icon_facebook_disable";

        lbl_status_001.text = Singleton<LocalizeSystem>.instance.GetSystemText("Text_Account_Unlinked");
        lbl_status_002.text = Singleton<LocalizeSystem>.instance.GetSystemText("Text_Account_Unlinked");

        lbl_introduce.text = Singleton<LocalizeSystem>.instance.GetSystemText("Text_Account_Introduce");
        lbl_desc.text = Singleton<LocalizeSystem>.instance.GetSystemText("Text_Account_Desc");
        lbl_logout.text = Singleton<LocalizeSystem>.instance.GetSystemText("Text_Account_Logout");
    }

    public override void Request_Open()
    {
        base.Request_Open();

        // The server answer arrives later in Response_AccountInfo, and until then the icons keep
        // their previous state.
        LogNetworkController.instance.GetAccountInfo(Response_AccountInfo);
        spr_panel.alpha = 1.0f;
    }

    public override void Request_Close()
    {
        base.Request_Close();
        spr_panel.alpha = 0.0f;
    }

    public void OnClick_Logout()
    {
        RequestLogout();
    }

    public void RequestLogout()
    {
        DialogueParameter dp = new DialogueParameter();
        dp.type = DIALOGUE_TYPE.YES_OR_NO;
        dp.target = gameObject;
        dp.spriteName = "icon_border";
        dp.message = Singleton<LocalizeSystem>.instance.GetSystemText("Msg_Desc_Logout");
        // The dialogue calls ResponseLogout by name with the Yes or No answer.
        dp.methodName = "ResponseLogout";
        PopUpDialogue.instance.AddDialogueParameter(dp);

    }

    public void ResponseLogout(bool result)
    {
        // Yes clears the saved server settings, signs out of both services, destroys the data
        // manager's GameObject and loads scene 0.
        if (result == true)
        {
            PlayerPrefs.DeleteKey("sstype");
            PlayerPrefs.DeleteKey("ServerUrl");
            Singleton<ClientInfo>.instance.serverinfo = ClientInfo.SERVER.None;
            Singleton<Log_GooglePlay>.instance.Logout();
            Singleton<Log_Facebook>.instance.FB_Logout();
            Destroy(Singleton<TheLog_DataManager>.instance.gameObject);
            UnityEngine.SceneManagement.SceneManager.LoadScene(0);
        }
    }


    public void OnClick_Btn001()
    {
        // Only the disabled Google icon starts linking; the activated icon does nothing.
        switch (spr_icon_001.spriteName)
        {
            case "icon_google_disable":  
                Check_GetAccountPermission();
            break;
        }
    }

    public void OnClick_Btn002()
    {

        switch (spr_icon_002.spriteName)
        {
            case "icon_facebook_disable":
                // The Facebook login hands an id and a token to AccessToken_Facebook.
                Singleton<Log_Facebook>.instance.FB_Login(AccessToken_Facebook);
                break;
        }

    }

    void AccessToken_Facebook( string id, string token )
    {
        // The Facebook id and token go in the third and fourth arguments, while a Google token
        // goes in the first.
        LogNetworkController.instance.LinkAccount(null, null, id, token, Response_LinkAccount);
    }

    public void Check_GetAccountPermission()
    {
        //GetSMSPermission, 퍼미션 컨트롤러를 찾아.
        PermissionController target_controller = GameObject.FindObjectOfType<PermissionController>();

        if (target_controller != null)
        {
            // The permission result comes back through GetAccountPermission_Result by name. With
            // no PermissionController in the scene, nothing happens.
            target_controller.Check_AccountPermission(gameObject, "GetAccountPermission_Result");
        }
    }

    public void GetAccountPermission_Result(bool result)
    {
        if (result)
        {
            Get_GoogleToken();
        }
    }

    public void Get_GoogleToken()
    {
        // Subscribes before requesting the token. OnLoadGameServiceToken removes itself first, so
        // each request handles only one token.
        Singleton<Log_GooglePlay>.instance.onGetTokenCallback += OnLoadGameServiceToken;
        Singleton<Log_GooglePlay>.instance.Get_GoogleToken();
    }

    void OnLoadGameServiceToken(string token)
    {
        Singleton<Log_GooglePlay>.instance.onGetTokenCallback -= OnLoadGameServiceToken;

        // An empty token stops the link without any message.
        if (token == string.Empty)
        {
            return;
        }

        LogNetworkController.instance.LinkAccount(token, null, null, null, Response_LinkAccount);       
    }

    public void Response_LinkAccount(Log_ProtoBuf_Data.StringValue data)
    {
        // Result 0 shows a notice whose confirmation calls LinkAccountConfirm, which logs out. A
        // result of -2 and every other failure each show their own error text.
        if (data.response.result == 0)
        {
            DialogueParameter dp = new DialogueParameter();
            dp.type = DIALOGUE_TYPE.CONFIRM_ONLY;
            dp.spriteName = "icon_border";
            dp.message = Singleton<LocalizeSystem>.instance.GetSystemText("Msg_LinkAccount_Complete");
            dp.target = gameObject;
            dp.methodName = "LinkAccountConfirm";
            PopUpDialogue.instance.AddDialogueParameter(dp);
        }
        else if (data.response.result == -2)
        {
            DialogueParameter dp = new DialogueParameter();
            dp.type = DIALOGUE_TYPE.CONFIRM_ONLY;
            dp.spriteName = "icon_border";
            dp.message = Singleton<LocalizeSystem>.instance.GetSystemText("Msg_LinkAccount_Error_001");
            PopUpDialogue.instance.AddDialogueParameter(dp);
        }
        else
        {
            DialogueParameter dp = new DialogueParameter();
            dp.type = DIALOGUE_TYPE.CONFIRM_ONLY;
            dp.spriteName = "icon_border";
            dp.message = Singleton<LocalizeSystem>.instance.GetSystemText("Msg_LinkAccount_Error_002");
            PopUpDialogue.instance.AddDialogueParameter(dp);
        }
       
    }

    public void LinkAccountConfirm()
    {
        ResponseLogout(true);
    }

    public void Response_AccountInfo(Log_ProtoBuf_Data.UserLogin data)
    {
        // A null or empty id counts as unlinked.
        if (data.googleId == null || data.googleId == string.Empty)
        {
            spr_icon_001.spriteName = "icon_google_disable";
            lbl_status_001.text = Singleton<LocalizeSystem>.instance.GetSystemText("Text_Account_Unlinked");
        }
        else 
        {
            spr_icon_001.spriteName = "icon_google_activation";
            lbl_status_001.text = Singleton<LocalizeSystem>.instance.GetSystemText("Text_Account_Linked");
        }

        if (data.facebookId == null || data.facebookId == string.Empty)
        {
            spr_icon_002.spriteName = "icon_facebook_disable";
            lbl_status_002.text = Singleton<LocalizeSystem>.instance.GetSystemText("Text_Account_Unlinked");
        }
        else 
        {
            spr_icon_002.spriteName = "icon_facebook_activation";
            lbl_status_002.text = Singleton<LocalizeSystem>.instance.GetSystemText("Text_Account_Linked");
        }
    }
}
