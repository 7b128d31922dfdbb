/*
 * Runs the main game screen. Start sets frame pacing, shows any notice images and initialises the
 * account manager. Init wires the bottom tab buttons, loads local data for the current account,
 * sends the server data requests and starts the boot and timer. SetTabAs switches the active tab
 * manager and keeps the button toggle, floating-button district and gesture state in step. Escape
 * steps back through side menu, floating button and popups before a two-press quit prompt, and the
 * quit, review and logout prompts use dialogues that call back methods on this GameObject by name.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

public class GameProc : MonoBehaviour
{
    /// <summary>
    /// Filled on first use by the Data_Mng getter; Init reads this field directly only after a
    /// Data_Mng access has set it.
    /// </summary>
    private TheLog_DataManager data_mng;
    public SideMenuManager smm;
    public GameObject GameRoot;
    public AccountManager accountMng;
    public TimeLineManager TLMng;
    /// <summary>
    /// Set true partway through Init; until then CloseLastPopUp and RequestQuit return without
    /// acting.
    /// </summary>
    public bool isReady = false;
	public CheckTime checkTime;
    public GestureSlide gestureSlide;

    /// <summary>
    /// Indexed by TAB value: SetTabAs enables the entry whose index equals the chosen tab and
    /// disables the rest.
    /// </summary>
    [HideInInspector]
    public List<TabManager> tabManagers = new List<TabManager>();
    /// <summary>
    /// Button i is wired to SetTabAs with argument i, so this list's order must match the TAB
    /// values.
    /// </summary>
    public List<UIButton> bottomMenuButtons = new List<UIButton>();

    public enum TAB
    {
        TIMELINE = 0,
        HERO,
        TEAM,
        SHOP,
        TREASURE
    }

    public TAB _tab;
    /// <summary>
    /// Counts Escape presses at the top level with no popup open; the second one in a row asks to
    /// quit.
    /// </summary>
    private int checkQuit;

    private TheLog_DataManager Data_Mng
    {
        get
        {
            if (data_mng == null)
            {
                data_mng = Singleton<TheLog_DataManager>.instance;
            }

            return data_mng;
        }
    }

    public TAB Tab
    {
        get
        {
            return _tab;
        }
        set
        {
            _tab = value;
        }
    }

    void Start()
    {
        // Vsync is turned off so the 30 fps targetFrameRate takes effect, and the screen is kept
        // from sleeping.
        QualitySettings.vSyncCount = 0;
        Application.targetFrameRate = 30;
        Screen.sleepTimeout = SleepTimeout.NeverSleep;

        var imgLinks = Singleton<CSVDataManager>.instance.GetNotice_ImageLinkData();

        // Each notice link becomes a notify-flagged entry, and the viewer opens once after all are
        // added; if no viewer is in the scene the notices are skipped.
        if(imgLinks != null)
        {
            var view = FindObjectOfType<PopupWebImageViewer>();

            if(view != null)
            {
                foreach(var info in imgLinks)
                {
                    PopupWebImageViewer.WebImageData img = new PopupWebImageViewer.WebImageData();

                    img.target = info.image_url;
                    img.link = info.link_url;
                    img.notify = true;

                    view.AddData(img);
                }

                view.Open();
            }

        }

        accountMng.Init();
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // While a tutorial is active, Escape is ignored entirely.
            if (Singleton<TutorialManager>.instance.isActive)
                return;

            CloseLastPopUp();
        }

        if (Input.GetKeyDown(KeyCode.G))
        {
            PopUpDialogue.instance.MoveToNegShop();
        }
    }

    public void Init()
    {
        for(int i = 0; i < bottomMenuButtons.Count; ++i)
        {
            // Binds by method name with an int argument, so button 0 selects TIMELINE, button 1
            // HERO, and so on.
            QualalinLibrary.AddOnClickEvent(this, bottomMenuButtons[i], "SetTabAs", i, typeof(int));
        }

        // Every DataPanel_Base in the scene is bound before the first tab is shown.
        DataPanel_Base[] panels = FindObjectsOfType<DataPanel_Base>();
        foreach(var obj in panels)
        {
            obj.DataBind();
        }

        SetTabAs(TAB.TIMELINE);

        /// 서버에 요청 한다!
        isReady = true;
		// 이전 계정과 다른 유저의 경우 로컬 데이터(lsdata)는 삭제
		if (Data_Mng.AccountInfo != accountMng.curAccount)
		{

			// Deletes the whole lsdata store, which holds both the timeline and shop entries read
			// below.
			ES2.Delete("lsdata");
		}

        // 최신의 상태인 데이터를 불러오기 이전에 계정에 해당하는 로컬 데이터가 세팅 되어야 한다!

		data_mng.AccountInfo = accountMng.curAccount;

        // Both reads use tagged, encrypted entries in the lsdata store, which is empty at this
        // point if the account just changed.
        Data_Mng.Data_Timeline.LoadTimelineDatas("lsdata?tag=timeline&encrypt=true&password=YOUR_LOCAL_DATA_PASSWORD");
        Data_Mng.Data_ShopItems.LoadShopDatas("lsdata?tag=shop&encrypt=true&password=YOUR_LOCAL_DATA_PASSWORD");

        Data_Mng.Request_GetUserData();
        Data_Mng.Request_GetUserPlayerData(true, null);
        
        Data_Mng.Request_GetInventory(true, null);

		Data_Mng.Request_GetHeroList (true);
		Data_Mng.Request_GetRecruitList();
		Data_Mng.Request_GetTradeList();
        Data_Mng.Request_GetShipList(true);
        Data_Mng.Reqeust_GetBuildShipList(null);
        Data_Mng.Request_GetTeamList(true);
        Data_Mng.Request_PurchaseItemList();

        TLMng.LocalTimelineInit();

        accountMng.StartBootGame();
        checkTime.StartTimer();
    }

    /// <summary>
    /// Example: TEAM (2) enables tabManagers[2], disables 0, 1, 3 and 4, and sends district 2; an
    /// index at or beyond tabManagers.Count enables nothing and leaves district at 0.
    /// </summary>
    public void SetTabAs(TAB t)
    {
        Tab = t;
        int district = 0;

        for(int i = 0; i < tabManagers.Count; ++i)
        {
            if(i == (int)Tab)
            {
                // Expects bottomMenuButtons to have an entry at the tab's index.
                bottomMenuButtons[(int)Tab].GetComponent<UIToggle>().Set(true, true);
                tabManagers[i].OnTabEnabled();
                district = i;
            }
            else
            {
                tabManagers[i].OnTabDisabled();
            }
        }

        Singleton<FloatingActionButton>.instance.UpdateDistrict(district);
        gestureSlide.SelectState(t);
    }

    /// <summary>
    /// Handles one back step in priority order: side menu, then floating button, then open popups,
    /// and only with nothing open does it count toward quitting.
    /// </summary>
    public void CloseLastPopUp()
    {
        if (!isReady)
            return;

        if (smm.isOpen)
        {
			checkQuit = 0;
            smm.HideMenu();
        }
        else if(Singleton<FloatingActionButton>.instance.isOpen)
        {
            Singleton<FloatingActionButton>.instance.OnClickButton();
        }
        else if(PopUpPanel.GetPopupCount() <= 0)
		{
			// First press with no popups sets checkQuit to 1; the next one resets it and shows the
			// quit prompt. Closing the side menu or a popup resets the count, and closing the
			// floating button leaves it as it is.
			if (checkQuit >= 1)
			{
				checkQuit = 0;
				RequestQuit ();
			}
			else 
			{
				checkQuit++;
			}
        }
        else
        {
			checkQuit = 0;
            PopUpPanel.CloseLastPopUp();
        }
        
    }

    /// <summary>
    /// 뒤로가기 버튼을 누르게되면 
    /// 하위메뉴에서 상위 메뉴로 변경돼야하고,
    /// 상위 메뉴의 자식객체가 팝업처럼 열려있을 경우 닫히면서 끝! : PUSH
    /// 최상위 메뉴에서는 작업에 변경이 없으며 "종료하시겠습니까?"팝업을 띄우고 결과에 따라 종료 : DESTROY
    /// </summary>

    // 뒤로가기 버튼을 눌렀을 때
    public void RequestQuit()
    {       
        if (!isReady)
            return;

        DialogueParameter dp = new DialogueParameter();

        dp.type = DIALOGUE_TYPE.YES_OR_NO;
        dp.target = gameObject;
        dp.spriteName = "icon_negative";

        dp.message = Singleton<LocalizeSystem>.instance.GetSystemText("Msg_Desc_Quit");
        // The dialogue calls ResponseQuit on this GameObject by name with the yes/no answer.
        dp.methodName = "ResponseQuit";

        PopUpDialogue.instance.AddDialogueParameter(dp);
    }

    // 정말로 종료하겠습니까? 에서 종료 버튼을 했을 경우
    private void ResponseQuit(bool flag)
    {
        if (!flag)
            return;

        // If a review prompt was queued, quitting waits for RequestReviewQuit; otherwise the app
        // quits at once.
        if (CheckReview(true))
        {
        }
        else
        {
            Application.Quit();
        }
    }

    public bool CheckReview(bool quit = false)
    {
        string methodName = string.Empty;

        if (quit)
            methodName = "RequestReviewQuit";
        else
            methodName = "RequestReview";

        // Asks only at honortitle 3 or above, and only while the requestreview key is missing or
        // 0; honortitle 2, or a stored 1, returns false.
        if (Singleton<TheLog_DataManager>.instance.Data_UserInfo.honortitle.Value >= 3)
        {
            if (PlayerPrefs.HasKey("requestreview"))
            {
                if (PlayerPrefs.GetInt("requestreview") == 0)
                {
                    DialogueParameter dp = new DialogueParameter();

                    dp.type = DIALOGUE_TYPE.YES_OR_NO;
                    dp.target = gameObject;
                    dp.spriteName = "icon_border";

                    dp.message = Singleton<LocalizeSystem>.instance.GetSystemText("Msg_RequestReview");
                    dp.methodName = methodName;

                    PopUpDialogue.instance.AddDialogueParameter(dp);

                    return true;
                }
            }
            else
            {
                DialogueParameter dp = new DialogueParameter();

                dp.type = DIALOGUE_TYPE.YES_OR_NO;
                dp.target = gameObject;
                dp.spriteName = "icon_border";

                dp.message = Singleton<LocalizeSystem>.instance.GetSystemText("Msg_RequestReview");
                dp.methodName = methodName;

                PopUpDialogue.instance.AddDialogueParameter(dp);

                return true;
            }
        }
        return false;
    }

    public void RequestReview(bool flag)
    {
        // Stores 1 whatever the answer, so CheckReview never asks again.
        PlayerPrefs.SetInt("requestreview", 1);
        PlayerPrefs.Save();

        if(flag)
        {
        }
    }

    public void RequestReviewQuit(bool flag)
    {
        PlayerPrefs.SetInt("requestreview", 1);
        PlayerPrefs.Save();

        if (flag)
        {
        }

        // Quits whatever the player answered, finishing the quit that ResponseQuit deferred.
        Application.Quit();
    }


    void OnApplicationQuit()
    {

    }

    public void RequestLogout()
    {
        DialogueParameter dp = new DialogueParameter();

        dp.type = DIALOGUE_TYPE.YES_OR_NO;
        dp.target = gameObject;
        dp.spriteName = "icon_border";


        dp.message = Singleton<LocalizeSystem>.instance.GetSystemText("Msg_Desc_Logout");
        dp.methodName = "ResponseLogout";

        PopUpDialogue.instance.AddDialogueParameter(dp);
    }

    public void ResponseLogout(bool result)
    {
        if (result)
        {
            // Clears the saved server selection so the next start begins without a chosen server.
            PlayerPrefs.DeleteKey("sstype");
            PlayerPrefs.DeleteKey("ServerUrl");
            Singleton<ClientInfo>.instance.serverinfo = ClientInfo.SERVER.None;

            Singleton<Log_GooglePlay>.instance.Logout();
            Singleton<Log_Facebook>.instance.FB_Logout();

            // Destroys the data manager's GameObject, then reloads the first scene in the build.
            Destroy(Singleton<TheLog_DataManager>.instance.gameObject);
            SceneManager.LoadScene(0);
        }
    }
}
