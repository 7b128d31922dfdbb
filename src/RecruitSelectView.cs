/*
 * Shows one recruit entry's details, starts a recruit paid with gold or with tickets, and lets the
 * player pay gold to skip the remaining wait. ShowItemInfo copies the chosen RecruitItem's table
 * row into fields and labels and animates five probability bars. If the recruit data manager holds
 * an active recruit for that ID it shows the countdown and skip-cost views; otherwise Refresh
 * shows the purchase views. Each purchase takes two steps: an OnClick method opens a yes/no
 * dialogue naming a Response method, which sends the network request, and the Result callback
 * updates local data and redraws through ShowItemInfo. While the panel is open, onUpdateRecruit
 * redraws this view and every active RecruitItem.
 */
using UnityEngine;
using System.Collections;

using TheLogData;

using Log_ProtoBuf_Data;

using SecureVariable;

public class RecruitSelectView : PopUpPanel {

    private UISprite sprBg;

    public UILabel lbl_itemName;
    public UISprite spr_icon;
    public UISprite spr_edge;
    public UISprite spr_item;
    public UILabel lbl_grade;
    public UIProgressBar[] pb_prob;
    public UILabel[] lbl_prob;
    public UILabel lbl_price;
    public UILabel lbl_ticket;
    
    /// <summary>
    /// Copied from curItem.ID; sent as recruitType in recruit requests and as the value in
    /// RecruitImmediate.
    /// </summary>
    private int recruitID;
    /// <summary>
    /// Ticket amount a recruit needs, from ItemInfo.count; it is also the amount deducted locally
    /// after a ticket recruit succeeds.
    /// </summary>
    private int recruitCount;
    /// <summary>
    /// Five tier rates in percent, tier 1 first; index i feeds bar i after division by 100.
    /// </summary>
    private float[] probability;
    private int gradeIndex;
    private int delaysec;
    /// <summary>
    /// One running bar animation per tier; its length of 5 matches probability and is used as the
    /// loop bound over pb_prob and lbl_prob.
    /// </summary>
    private Coroutine[] pbCoroutine = new Coroutine[5];

    private SecureVar<int> hasItemCount = new SecureVar<int>();
    private SecureVar<int> itemID = new SecureVar<int>();
    private SecureVar<long> price = new SecureVar<long>();
    private SecureVar<long> skipcost = new SecureVar<long>();

    //speed up
    public GameObject[] waitObj;
    public GameObject[] skipObj;
    public UILabel lbl_SkipCost;
    /// <summary>
    /// Kept so that selecting another item can stop the previous cost loop before starting a new
    /// one.
    /// </summary>
    private Coroutine Skipcost_Coroutine;

    /// <summary>
    /// Last item shown; OnUpdateData, DoRecruit and Result_Recruit redraw it, and DoRecruit reads
    /// its ItemInfo, so ShowItemInfo must have run first.
    /// </summary>
    private RecruitItem curItem;
    private Client_Recruit recruitData;
    /// <summary>
    /// Set just before each recruit request so that Result_Recruit knows whether to deduct tickets
    /// locally.
    /// </summary>
    private bool isTicket;  // recruit request type, ticket or gold
    /// <summary>
    /// The background starts fully transparent and only becomes visible in Open_Panel.
    /// </summary>
    void Awake() {
        sprBg = base.gameObject.GetComponent<UISprite>();
        sprBg.color = new Color(1f, 1f, 1f, 0);
    }

    public Client_Recruit GetCurRecruitData() {
        return recruitData;
    }

    public override void DataBind() {
    }

    public override void Request_Open() {
        base.Request_Open();
    }

    public override void Request_Close() {
        base.Request_Close();
    }

    public override void Open_Panel() {
        base.Open_Panel();
        // Paired with the unsubscribe in Close_Panel; opening again without closing would add the
        // handler a second time.
        Singleton<TheLog_DataManager>.instance.Data_Recruit.onUpdateRecruit += OnUpdateData;
        sprBg.color = new Color(1f, 1f, 1f, 1f);
    }

    public override void Close_Panel( bool isEffect=true ) {
        Singleton<TheLog_DataManager>.instance.Data_Recruit.onUpdateRecruit -= OnUpdateData;
        base.Close_Panel(true);
        sprBg.color = new Color(1f, 1f, 1f, 0);
    }

    /// <summary>
    /// Redraws the current item only when one has been shown, then refreshes every active
    /// RecruitItem so their own displays follow the new recruit data.
    /// </summary>
    private void OnUpdateData() {
        if (curItem != null) {
            ShowItemInfo( curItem );
        }

        RecruitItem[] itemList = GameObject.FindObjectsOfType<RecruitItem>();
        foreach( RecruitItem item in itemList ) {
            item.Refresh();
        }
    }

    /// <summary>
    /// Moves the bar toward dest in steps of 0.05 every 0.01 s, then snaps to dest exactly.
    /// Example: from 0.20 to 0.33 it shows 25%, 30% and 35%, then the loop exits and the bar is set
    /// to 33%.
    /// </summary>
    private IEnumerator ProgressBarAction( int index, float dest ) {
        float from = pb_prob[ index ].value;
        float to = dest;
        if( from < to ) {
            while( pb_prob[ index ].value < to ) {
                pb_prob[ index ].value += 0.05f;
                lbl_prob[ index ].text = (pb_prob[ index ].value * 100f).ToString( "n0" ) + "%";
                yield return new WaitForSeconds( 0.01f );
            }
            pb_prob[ index ].value = to;
            lbl_prob[ index ].text = (to * 100f).ToString( "n0" ) + "%";
        }
        else {
            while( pb_prob[ index ].value > to ) {
                pb_prob[ index ].value -= 0.05f;
                lbl_prob[ index ].text = (pb_prob[ index ].value * 100f).ToString( "n0" ) + "%";
                yield return new WaitForSeconds( 0.01f );
            }
            pb_prob[ index ].value = to;
            lbl_prob[ index ].text = (to * 100f).ToString( "n0" ) + "%";
        }
        yield return 0;    
    }

    /// <summary>
    /// Opens the panel if needed, then rebuilds the whole view from the item; nothing but the
    /// tutorial check runs when ItemInfo is null.
    /// </summary>
    public void ShowItemInfo( RecruitItem item ) {
        if( !isOpen ) {
            Request_Open();         
        }

        curItem = item;
        // ID 0 triggers a tutorial check before anything else, even when ItemInfo is null.
        if (curItem.ID == 0) Singleton<TutorialManager>.instance.Check(42);
        if (curItem.ItemInfo != null ) {
            recruitID = curItem.ID;
            recruitCount = curItem.ItemInfo.count;
            itemID.Value = curItem.ItemInfo.ticketid;
            hasItemCount.Value = curItem.hasItemCount.Value;
            lbl_itemName.text = curItem.ItemInfo.name;
            lbl_grade.text = curItem.ItemInfo.grade;
            spr_item.spriteName = curItem.ItemInfo.iconname;

            // Ticket IDs of 33 and above show the unable-to-buy text and hide the first wait
            // object; Refresh, SkipCostCalculate and both click handlers apply the same threshold.
            if( itemID.Value >= 33) {
                lbl_price.text = Singleton<LocalizeSystem>.instance.GetSystemText("UnableToBuy");
                waitObj[0].SetActive(false);
            }
            else {
                waitObj[0].SetActive(true);
                lbl_price.text = curItem.ItemInfo.price.ToString("n0");
            }
            price.Value = curItem.ItemInfo.price;
            probability = new float[] { 
                curItem.ItemInfo.rate_tier_1,
                curItem.ItemInfo.rate_tier_2,
                curItem.ItemInfo.rate_tier_3,
                curItem.ItemInfo.rate_tier_4,
                curItem.ItemInfo.rate_tier_5
            };
            delaysec = curItem.ItemInfo.delaysec;
            
            // Coroutines can only start on an active object, so when it is inactive the bars keep
            // their old values; each old animation is stopped first so that two loops never step
            // the same bar.
            for( int i=0;i<pbCoroutine.Length;i++ ) {
                if (gameObject.activeInHierarchy) {
                    if( pbCoroutine[ i ] != null )  StopCoroutine( pbCoroutine[ i ] );
                    pbCoroutine[ i ] = StartCoroutine( ProgressBarAction( i, probability[i] / 100f ) );
                }
            }

            byte[] colorCode = ConvertHex.ToHexBytes( curItem.ItemInfo.gradecolor );
            // The item's gradecolor tints the name, grade, edge and icon together.
            lbl_itemName.color = curItem.gradecolor;
            lbl_grade.color = curItem.gradecolor;
            spr_edge.color = curItem.gradecolor;
            spr_icon.color = curItem.gradecolor;

            // Shows held versus required tickets, for example 3/7.
            lbl_ticket.text = string.Format("{0}/{1}", hasItemCount.Value, recruitCount);

            // A recruit record whose ID matches means a recruit is running. If a record exists
            // with a different ID, neither branch runs and the skip and wait views keep their
            // previous state.
            recruitData = Singleton<TheLog_DataManager>.instance.Data_Recruit.GetRecruit(curItem.ID);
            if(recruitData != null) {
                if(recruitData.recruit_id.Value == curItem.ID) {
                    foreach (GameObject go in skipObj) {
                        go.SetActive(true);
                        var timer = go.GetComponent<CountdownTimer>();
                        var temp = recruitData.finish_time.Value;

                        if(timer != null) timer.Setting(temp);   //remain time
                        // The cost loop is stopped and restarted for each skip object, so once the
                        // loop ends exactly one cost loop is running for finish_time.
                        if (Skipcost_Coroutine != null) StopCoroutine(Skipcost_Coroutine);
                        if(gameObject.activeInHierarchy) Skipcost_Coroutine = StartCoroutine(SkipCostCalculate(temp)); //  skip cost calculate (until the remainTime <= 0)
                    }
                    foreach (GameObject go in waitObj) {
                        go.SetActive(false);
                    }
                }
            } 
            else {
                // With no running recruit, the skip views are hidden and the purchase views shown.
                Refresh();
            }
        }
    }


    //calculate the skipCost And Show(until the remainTime <= 0)
    private IEnumerator SkipCostCalculate(long targetTime)
    {
        // Restricted IDs get a fixed text once; for the others the cost label updates every second
        // until it reaches zero and then reads 0.
        if (itemID.Value >= 33) {
            lbl_SkipCost.text = Singleton<LocalizeSystem>.instance.GetSystemText("UnableToSkip");
        }
        else {
            while (true) {
                long cost = GetSkipCost(targetTime);
                lbl_SkipCost.text = cost.ToString("n0");
                if (cost <= 0) {
                    lbl_SkipCost.text = "0";
                    break;
                }
                yield return new WaitForSeconds(1f);
            }
        }
    }

    /// <summary>
    /// Converts the tick difference to whole seconds (1 tick = 100 ns, hence ×0.0000001) and clamps
    /// it at 0. A count-1 row costs seconds²×3 (60 s gives 10800), a count-7 row costs seconds²×18
    /// (60 s gives 64800), and any other count costs 0.
    /// </summary>
    private long GetSkipCost(long targetTime)
    {
        long remainTime = (long)((targetTime - System.DateTime.UtcNow.Ticks) * 0.0000001f);
        long cost = 0;
        if (remainTime <= 0) remainTime = 0;

        if (curItem.ItemInfo.count == 1)
        {
            cost = (long)Mathf.Pow(remainTime, 2) * 3;
        }
        else if (curItem.ItemInfo.count == 7)
        {
            cost = (long)Mathf.Pow(remainTime, 2) * 18;
        }
        return cost;
    }


    /// <summary>
    /// Hides all skip objects and always shows the second wait object; the first is shown only
    /// below the ID threshold, so waitObj needs at least two entries.
    /// </summary>
    public void Refresh() {
        foreach(GameObject go in skipObj) {
            go.SetActive(false);
        }
        if(itemID.Value >= 33) {
            waitObj[0].SetActive(false);
            waitObj[1].SetActive(true);
        } else {
            waitObj[0].SetActive(true);
            waitObj[1].SetActive(true);
        }
    }

    // 골드 모집 버튼
    public void OnClickRecruit_Gold() {
        // Returns without any dialogue for restricted IDs.
        if( itemID.Value >= 33 ) {
            return;
        }

        // Local gold check before asking. The dialogue calls ResponseRecruit_Gold by name on this
        // gameObject, so that method must stay public under that exact name.
        if( Singleton<TheLog_DataManager>.instance.HasGold( price.Value ) ) {
            DialogueParameter param = new DialogueParameter();
            param.message = Singleton<LocalizeSystem>.instance.GetSystemText( "Msg_Desc_Recruit" );
            param.type = DIALOGUE_TYPE.YES_OR_NO;
            param.target = base.gameObject;
            param.methodName = "ResponseRecruit_Gold";

            PopUpDialogue.instance.AddDialogueParameter( param );
        }
        else {
            PopUpDialogue.instance.MoveToNegShop();
        }
    }

    /// <summary>
    /// Runs only on "yes". Gold requests use type 0 with isTicket false, and ticket requests use
    /// type 1 with isTicket true.
    /// </summary>
    public void ResponseRecruit_Gold( bool flag ) {
        if (flag) {
            Singleton<TutorialManager>.instance.Check(44);
            RecruitParam param = new RecruitParam();
            param.type = 0;
            param.recruitType = recruitID;
            isTicket = false;
            LogNetworkController.instance.Recruit( param, Result_Recruit );
        }
    }

    // 티켓 모집 버튼
    public void OnClickRecruit_Ticket() {
        // Requires at least recruitCount of the ticket item; otherwise a confirm-only notice with
        // no callback is shown.
        if( Singleton<TheLog_DataManager>.instance.Data_UserInfo.HasItem( itemID.Value, recruitCount ) ) {
            DialogueParameter param = new DialogueParameter();
            param.message = Singleton<LocalizeSystem>.instance.GetSystemText("Msg_Desc_Recruit");
            param.type = DIALOGUE_TYPE.YES_OR_NO;
            param.target = base.gameObject;
            param.methodName = "ResponseRecruit_Ticket";

            PopUpDialogue.instance.AddDialogueParameter(param);
        }
        else {
            DialogueParameter param = new DialogueParameter();
            param.message = Singleton<LocalizeSystem>.instance.GetSystemText( "Msg_Desc_RecruitTicketLack" );
            param.type = DIALOGUE_TYPE.CONFIRM_ONLY;
            param.target = base.gameObject;
            PopUpDialogue.instance.AddDialogueParameter(param);
        }
    }

    public void ResponseRecruit_Ticket( bool flag ) {
        if( flag ) {
            RecruitParam param = new RecruitParam();
            param.type = 1;
            param.recruitType = recruitID;
            isTicket = true;
            LogNetworkController.instance.Recruit( param, Result_Recruit );
        }
    }

    /// <summary>
    /// Result 0 is success; -2 opens the shop, -4 shows the ticket-lack text, -5 shows the max-hero
    /// text, and any other code shows the generic network error.
    /// </summary>
    private void Result_Recruit( Int32Value data ) {
        if( data.response.result == 0 ) {
            // The player's current title text and the displayed item name are sent with the
            // analytics event.
            string hero_level = Singleton<CSVDataManager>.instance.GetTitle( Singleton<TheLog_DataManager>.instance.Data_UserInfo.honortitle.Value );
            Singleton<Firebase_Manager>.instance.SendEvent_RecruitHero( lbl_itemName.text , hero_level );
            if( isTicket ) {
                // Subtracting recruitCount locally makes the ticket count correct before the
                // inventory reload arrives.
                Singleton<TheLog_DataManager>.instance.Data_UserInfo.AddItem( itemID.Value, -recruitCount );
                LogAchievements.UnlockUseItemAchievement(itemID.Value);
            }
            // DoRecruit redraws the view, then player data and inventory reloads are requested and
            // the view is drawn once more.
            DoRecruit();
            Singleton<TheLog_DataManager>.instance.Request_GetUserPlayerData( true );//플레이어 정보 갱신
            Singleton<TheLog_DataManager>.instance.Request_GetInventory( true, null );//플레이어 인벤토리 갱신
            ShowItemInfo(curItem);
           

        }
        else if( data.response.result == -2 ) {
            PopUpDialogue.instance.MoveToNegShop();
        }
        else if( data.response.result == -4 ) {
            DialogueParameter param = new DialogueParameter();
            param.message = Singleton<LocalizeSystem>.instance.GetSystemText("Msg_Desc_RecruitTicketLack");
            param.type = DIALOGUE_TYPE.CONFIRM_ONLY;
            param.target = base.gameObject;
            PopUpDialogue.instance.AddDialogueParameter(param);
        }
        else if( data.response.result == -5 ) {
            DialogueParameter param = new DialogueParameter();
            param.message = Singleton<LocalizeSystem>.instance.GetSystemText("Msg_Desc_RecruitMaxHero");
            param.type = DIALOGUE_TYPE.CONFIRM_ONLY;
            param.target = base.gameObject;
            PopUpDialogue.instance.AddDialogueParameter(param);
        }
        else {
            DialogueParameter param = new DialogueParameter();
            param.message = Singleton<LocalizeSystem>.instance.GetSystemText("Msg_Desc_NetworkProcError");
            param.type = DIALOGUE_TYPE.CONFIRM_ONLY;
            param.target = base.gameObject;
            PopUpDialogue.instance.AddDialogueParameter(param);
        }
    }

    //단축버튼 처리부분
    public void OnClickRecruit_Skip() {

        // Skipping needs the recruit record loaded by the last ShowItemInfo, and is not available
        // for restricted IDs.
        if (recruitData == null) {
            return;
        }

        if( itemID.Value >= 33) {
            return;
        }
     
        // The cost is recomputed at click time and stored, so the gold check uses the current
        // remaining time rather than the last label value.
        skipcost.Value = GetSkipCost( recruitData.finish_time.Value);
        if ( Singleton<TheLog_DataManager>.instance.HasGold(skipcost.Value) ) {
            DialogueParameter param = new DialogueParameter();
            param.message = Singleton<LocalizeSystem>.instance.GetSystemText("Msg_Desc_RecruitSkip");
            param.type = DIALOGUE_TYPE.YES_OR_NO;
            param.target = base.gameObject;
            param.methodName = "ResponseRecruit_Skip";

            PopUpDialogue.instance.AddDialogueParameter(param);
        }
        else {
            PopUpDialogue.instance.MoveToNegShop();
        }
    }

    /// <summary>
    /// Only the recruit ID is sent.
    /// </summary>
    public void ResponseRecruit_Skip( bool flag ) {
        if( flag ) {
            Int32Value param = new Int32Value();
            param.value = recruitID;
            LogNetworkController.instance.RecruitImmediate( param, Result_StraightRecruit );
        }
    }

    /// <summary>
    /// On success the returned value is passed to RefreshRecruitResult and player data is reloaded;
    /// -2 opens the shop. The error dialogue here has no target.
    /// </summary>
    private void Result_StraightRecruit( Int32Value data ) {
        if( data.response.result == 0 ) {
            Singleton<TheLog_DataManager>.instance.RefreshRecruitResult( data.value );
            Singleton<TheLog_DataManager>.instance.Request_GetUserPlayerData( true );//플레이어 정보 갱신
        }
        else if( data.response.result == -2 ) {
            PopUpDialogue.instance.MoveToNegShop();
        }
        else {
            DialogueParameter param = new DialogueParameter();
            param.type = DIALOGUE_TYPE.CONFIRM_ONLY;
            param.spriteName = "icon_border";
            param.message = Singleton<LocalizeSystem>.instance.GetSystemText("Msg_Desc_NetworkProcError");
            PopUpDialogue.instance.AddDialogueParameter(param);
        }
    }

    /// <summary>
    /// Requests the recruit list, grants any ticket reward, then redraws; curItem must be set.
    /// </summary>
    public void DoRecruit() {
        Singleton<TheLog_DataManager>.instance.Request_GetRecruitList();
        TicketReward( curItem.ItemInfo );
        ShowItemInfo( curItem );
    }
    
    /// <summary>
    /// A count-7 row whose ticketid is not 34 adds one of item ticketid + 1 (ticketid 31 adds one
    /// of item 32); all active RecruitItems then refresh.
    /// </summary>
    private void TicketReward( recruititemTable.Row info ) {
        if( info.count == 7 && info.ticketid != 34 ) {
            Singleton<TheLog_DataManager>.instance.Data_UserInfo.AddItem( info.ticketid + 1, 1 );
        }

        RecruitItem[] itemList = GameObject.FindObjectsOfType<RecruitItem>();
        foreach( RecruitItem item in itemList ) {
            item.Refresh();
        }
    }
}
