/*
 * Queues modal message dialogues and shows them one at a time through a single scene-wide
 * instance. AddDialogueParameter enqueues a DialogueParameter and calls Excute, which shows the
 * head of the queue only while no dialogue is open. A button or a close request answers the
 * current dialogue by sending its method name to its target and closing the panel. After the close
 * animation time, Excute runs again for the next entry. Preset parameters for common shop, update
 * and network prompts are built once in Awake and reused on every call.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Describes one dialogue. For YES_OR_NO the answer goes as a bool to methodName on target, so both
/// must be set. For other types the method is called with no argument, and only when target is set
/// and methodName is not empty. isBard swaps the icon for the bard widget, and an empty spriteName
/// hides the icon.
/// </summary>
public class DialogueParameter
{
    public DIALOGUE_TYPE type;
    public GameObject target;
    public string message;
    public string methodName;
    public bool isBard = false;
    public string spriteName = "icon_border";
}

public class PopUpDialogue : PopUpPanel 
{
    private static PopUpDialogue _instance;
    public static PopUpDialogue instance
    {
        get { return _instance; }
    }

    public UIPanel panel;
    public UISprite sprBg;
    public UISprite sprIcon;
    public UIWidget widgetDaparas;
    public UIWidget widgetBard;
    public UILabel lblMessage;
    public GameObject groupYesOrNo;
    public GameObject groupConfirm;
    private const float closeAnimationLength = 0.167f;

    public DialogueParameter DP_NEG_SHOP;
    public DialogueParameter DP_SHOP;
    public DialogueParameter DP_UPDATE;
    public DialogueParameter DP_RP_RECHARGE;
    
    public DialogueParameter DP_NETWORK_ERROR;
    public DialogueParameter DP_NED_SHOP;


    private DialogueParameter curDp;
    protected Queue<DialogueParameter> eventQueue = new Queue<DialogueParameter>();

    private void Awake()
    {
        // A second copy destroys its own GameObject, so only the first instance keeps the static
        // reference and builds the presets.
        if (_instance != this
            && _instance != null)
        {
            Destroy(gameObject);
        }
        else
        {
            _instance = this;
            InitDialogueParameters();
        }
    }

    void InitDialogueParameters()
    {
        DP_NED_SHOP = new DialogueParameter();
        DP_NED_SHOP.type = DIALOGUE_TYPE.YES_OR_NO;
        DP_NED_SHOP.target = gameObject;
        DP_NED_SHOP.spriteName = "icon_exchange";
        // Message text is localized once here; these presets keep that text for the life of the
        // instance.
        DP_NED_SHOP.message = Singleton<LocalizeSystem>.instance.GetSystemText("Msg_Desc_EnoughDiamond");
        DP_NED_SHOP.methodName = "OnMoveToShop";

        DP_NEG_SHOP = new DialogueParameter();
        DP_NEG_SHOP.type = DIALOGUE_TYPE.YES_OR_NO;
        DP_NEG_SHOP.target = gameObject;
        DP_NEG_SHOP.spriteName = "icon_exchange";
        DP_NEG_SHOP.message = Singleton<LocalizeSystem>.instance.GetSystemText("Msg_Desc_MoveGoldShop");
        DP_NEG_SHOP.methodName = "OnMoveToShop";

        DP_SHOP = new DialogueParameter();
        DP_SHOP.type = DIALOGUE_TYPE.YES_OR_NO;
        DP_SHOP.target = gameObject;
        DP_SHOP.spriteName = "icon_exchange";
        DP_SHOP.message = Singleton<LocalizeSystem>.instance.GetSystemText("Msg_Desc_MoveShop");
        DP_SHOP.methodName = "OnMoveToShop";

        DP_UPDATE = new DialogueParameter();
        DP_UPDATE.type = DIALOGUE_TYPE.CONFIRM_ONLY;
        DP_UPDATE.spriteName = "icon_border";
        DP_UPDATE.message = Singleton<LocalizeSystem>.instance.GetSystemText("Msg_Desc_UpdateContent");

        DP_RP_RECHARGE = new DialogueParameter();
        DP_RP_RECHARGE.type = DIALOGUE_TYPE.YES_OR_NO;
        DP_RP_RECHARGE.target = gameObject;
        DP_RP_RECHARGE.spriteName = "icon_border";
        DP_RP_RECHARGE.message = Singleton<LocalizeSystem>.instance.GetSystemText("Msg_Desc_MoveRpShop");
        DP_RP_RECHARGE.methodName = "OnMoveToPackageShop";

        DP_NETWORK_ERROR = new DialogueParameter();
        DP_NETWORK_ERROR.type = DIALOGUE_TYPE.CONFIRM_ONLY;
        DP_NETWORK_ERROR.spriteName = "icon_border";
        DP_NETWORK_ERROR.message = Singleton<LocalizeSystem>.instance.GetSystemText("Msg_Desc_NetworkProcError");
        
    }

    public override void Request_Open()
    {
        base.Request_Open();
        sprBg.alpha = 1f;
    }

    public override void Request_Close()
    {
        if (isOpen)
        {
            // Closing while a dialogue is showing counts as an answer: No for YES_OR_NO, Confirm
            // otherwise. Those handlers clear curDp and call back in here, which then reaches
            // Close_Panel.
            if (curDp != null)
            {
                System.Action act;
                switch (curDp.type)
                {
                    case DIALOGUE_TYPE.YES_OR_NO:
                        act = OnClickNo;
                        break;
                    default:
                        act = OnClickConfirm;
                        break;
                }
                act();
                curDp = null;
            }
            else
            {
                Close_Panel();
            }
            // The wait lets the close animation finish before the next queued dialogue opens.
            StartCoroutine(CheckExcute());
        }
    }

    public override void Close_Panel(bool isEffect = true)
    {
        // The effect always plays, whatever isEffect holds, and depth and sorting order are reset
        // to fixed values.
        base.Close_Panel(true);

        sprBg.alpha = 0f;
        panel.depth = 210;
        panel.sortingOrder = 13;
    }

    public void AddDialogueParameter(DialogueParameter dp)
    {
        eventQueue.Enqueue(dp);
        Excute();
    }

    IEnumerator CheckExcute()
    {
        yield return new WaitForSeconds(closeAnimationLength);

        Excute();
    }

    public void Excute()
    {
        // Entries added while a dialogue is open wait in the queue until the current one closes.
        if (eventQueue.Count <= 0 || isOpen)
            return;

        curDp = eventQueue.Dequeue();
        if (curDp.isBard)
        {
            sprIcon.alpha = 0f;
            widgetDaparas.alpha = 0f;
            widgetBard.alpha = 1f;
        }
        else
        {
            sprIcon.alpha = 1f;
            widgetDaparas.alpha = 0f;
            widgetBard.alpha = 0f;

            if (curDp.spriteName != string.Empty)
            {
                sprIcon.spriteName = curDp.spriteName;
                sprIcon.transform.localScale = new Vector3(1f, 1f, 1f);
            }
            else
            {
                // Zero scale hides the icon while its alpha stays 1.
                sprIcon.transform.localScale = new Vector3(0f, 0f, 0f);
            }
        }
        
        lblMessage.text = curDp.message;
        switch (curDp.type)
        {
            case DIALOGUE_TYPE.YES_OR_NO:
                groupYesOrNo.SetActive(true);
                groupConfirm.SetActive(false);
                break;
            default:
                groupConfirm.SetActive(true);
                groupYesOrNo.SetActive(false);
                break;
        };

        Request_Open();
    }

    public void OnClickYes()
    {
        if (curDp == null)
            return;

        // DontRequireReceiver makes a target without that method ignore the call silently.
        curDp.target.SendMessage(curDp.methodName, true, SendMessageOptions.DontRequireReceiver);
        curDp = null;
        Request_Close();
    }

    public void OnClickNo()
    {
        if (curDp == null)
            return;

        curDp.target.SendMessage(curDp.methodName, false, SendMessageOptions.DontRequireReceiver);
        curDp = null;
        Request_Close();
    }

    public void OnClickConfirm()
    {
        if (curDp == null)
            return;

        // Presets such as DP_UPDATE and DP_NETWORK_ERROR have no target, so confirming them only
        // closes the dialogue.
        if (curDp.methodName != string.Empty 
            && curDp.target != null)
            curDp.target.SendMessage(curDp.methodName, SendMessageOptions.DontRequireReceiver);

        curDp = null;
        Request_Close();
    }

    public void MoveToNegShop()
    {
        AddDialogueParameter(DP_NEG_SHOP);
    }

    public void MoveToShop()
    {
        AddDialogueParameter(DP_SHOP);
    }

    public void NetworkError()
    {
        AddDialogueParameter(DP_NETWORK_ERROR);
    }

    /// <summary>
    /// Receives the bool from OnClickYes or OnClickNo. On yes it closes every popup, hides the side
    /// menu, removes any StartPackagePanel and switches the shop tab to its EXCHANGE state. A
    /// SideMenuManager and a GameProc must be in the scene.
    /// </summary>
    void OnMoveToShop(bool TRUE)
    {
        if (TRUE == false)
            return;

        // Loops until GetPopupCount reports zero, so each CloseLastPopUp call must lower the
        // count.
        while (PopUpPanel.GetPopupCount() > 0){
            PopUpPanel.CloseLastPopUp();
        }

        SideMenuManager sideMenu = FindObjectOfType<SideMenuManager>();
        if (sideMenu.isOpen)
        {
            sideMenu.HideMenu();
        }

        StartPackagePanel packagePanel = FindObjectOfType<StartPackagePanel>();
        if (packagePanel != null)
        {
            Destroy(packagePanel.gameObject);
        }
        
        GameProc proc = FindObjectOfType<GameProc>();
        proc.SetTabAs(GameProc.TAB.SHOP);
        proc.tabManagers[(int)GameProc.TAB.SHOP].SendMessage("ChangeState", ShopManager.STATE.EXCHANGE, SendMessageOptions.DontRequireReceiver);
    }

    public void MoveToPackageShop()
    {
        AddDialogueParameter(DP_RP_RECHARGE);
    }

    /// <summary>
    /// Unlike OnMoveToShop, this switches to the shop tab without closing other popups or the side
    /// menu.
    /// </summary>
    void OnMoveToPackageShop(bool flag)
    {
        if (flag == false)
            return;

        GameProc proc = FindObjectOfType<GameProc>();
        proc.SetTabAs(GameProc.TAB.SHOP);
        proc.tabManagers[(int)GameProc.TAB.SHOP].SendMessage("ChangeState", ShopManager.STATE.EXCHANGE, SendMessageOptions.DontRequireReceiver);
    }

    public void PopupUpdateContents()
    {
        AddDialogueParameter(DP_UPDATE);
    }
}
