/*
 * Runs a three-hero trade. The player picks up to three heroes, the panel previews averaged tier
 * rates, gold cost and duration from the trade rate table, and then sends the trade; while a trade
 * runs it shows a countdown and offers an immediate finish for gold. Which screen appears depends
 * only on whether Data_Trade.tradeList has entries: Screen_CurTrade shows its first entry, while
 * Screen_TradeSetting edits the selection held in idArray. idArray, the profile slots hsp, the
 * tier edges te and the hero list's highlights share slot indices, and each reset clears all of
 * them together. Between Request_Open and Request_Close, onModifyData resets and redraws the
 * panel.
 */
using UnityEngine;
using System;
using System.Collections;

using TheLogData;

using Log_ProtoBuf_Data;

public class TradeSelectView : PopUpPanel {

    private UISprite sprBg;

    public HeroSimpleProfile[]      hsp;
    public TierEdge[]               te;
    public UI_HeroList              ui_hero_list;
    public UIButton                 btnTrade;
    public ProgressWithLabel[]      progress_tierrates;
    public UILabel                  lbl_cost;
    public UILabel                  lbl_timer;
    public UILabel                  lbl_btnTitle;

    /// <summary>
    /// Three selection slots holding hero IDs, with -1 meaning empty; slot i matches hsp[i] and
    /// te[i].
    /// </summary>
    private int[]                   idArray = new int[ 3 ] { -1, -1, -1 };
    /// <summary>
    /// The running countdown, stopped before any new one starts so that only one loop ever closes
    /// the panel.
    /// </summary>
    private Coroutine TimerCoroutine;
    /// <summary>
    /// Skip price computed when the skip dialogue opens and checked again when it is confirmed.
    /// </summary>
    private SecureVariable.SecureVar<long> skipcost = new SecureVariable.SecureVar<long>();

    /// <summary>
    /// Hidden, with blank slots and the trade button disabled until a selection or running trade
    /// enables it.
    /// </summary>
    void Awake() {
        sprBg = base.gameObject.GetComponent<UISprite>();
        sprBg.alpha = 0f;
        foreach( HeroSimpleProfile p in hsp ) p.BlankProfile();
        btnTrade.isEnabled = false;
    }

    public override void Request_Open() {
        base.Request_Open();
        // Paired with the unsubscribe in Request_Close.
        Singleton<TheLog_DataManager>.instance.Data_Trade.onModifyData += OnTradeDataChanged;
        // A running trade is shown at once; otherwise the button and timer prompt for a hero
        // choice.
        if( Singleton<TheLog_DataManager>.instance.Data_Trade.tradeList.Count > 0 ) {
            Screen_CurTrade();
        }
        else {
            lbl_btnTitle.text = Singleton<LocalizeSystem>.instance.GetSystemText( "HeroTrade_Btn_Trade" );
            lbl_timer.text = Singleton<LocalizeSystem>.instance.GetSystemText("HeroTrade_ChoiceHero");
        }
    }

    public override void Request_Close() {
        Singleton<TheLog_DataManager>.instance.Data_Trade.onModifyData -= OnTradeDataChanged;
        base.Request_Close();
    }

    public override void Open_Panel() {
        base.Open_Panel();
        sprBg.alpha = 1f;
        btnTrade.isEnabled = false;
    }

    /// <summary>
    /// Clears every slot, removes the hero list highlights (DeselectHeroItem also receives -1 for
    /// empty slots) and zeroes the rate bars, so a reopened panel starts empty.
    /// </summary>
    public override void Close_Panel( bool isEffect=true ) {
        base.Close_Panel(true);
        sprBg.alpha = 0f;
        foreach( HeroSimpleProfile p in hsp ) p.BlankProfile();
        foreach (TierEdge t in te) t.BlankEdge();
        for( int i=0;i<idArray.Length;i++ ) {
            ui_hero_list.DeselectHeroItem( idArray[ i ] );
            idArray[ i ] = -1;
        }
        for( int i=0;i<progress_tierrates.Length;i++ ) {
            progress_tierrates[ i ].SetProgressValue( 0 );
        }
    }

    /// <summary>
    /// Stops the countdown first so that it cannot close the panel mid-redraw, resets everything as
    /// Close_Panel does, then shows either the running trade or the empty selection prompt with
    /// cost 0.
    /// </summary>
    private void OnTradeDataChanged( System.Collections.Generic.List<TheLogData.Client_Trade> datas ) {
        if (TimerCoroutine != null) {
            StopCoroutine(TimerCoroutine);
        }
        foreach ( HeroSimpleProfile p in hsp ) p.BlankProfile();
        foreach ( TierEdge t in te ) t.BlankEdge();

        for (int i = 0; i < idArray.Length; i++) {
            ui_hero_list.DeselectHeroItem( idArray[i] );
            idArray[ i ] = -1;
        }
        for( int i=0;i<progress_tierrates.Length;i++ ) {
            progress_tierrates[ i ].SetProgressValue( 0 );
        }

        if( Singleton<TheLog_DataManager>.instance.Data_Trade.tradeList.Count > 0 ) {
            Screen_CurTrade(); 
        }
        else {
            lbl_btnTitle.text = Singleton<LocalizeSystem>.instance.GetSystemText( "HeroTrade_Btn_Trade" );
            lbl_cost.text = "0";
            lbl_timer.text = Singleton<LocalizeSystem>.instance.GetSystemText("HeroTrade_ChoiceHero");
        }
    }

    /// <summary>
    /// Opens the panel if needed; while a trade is running the chosen hero is ignored and the
    /// running trade is shown instead.
    /// </summary>
    private void OnSelectHero( int id ) {
        if( !isOpen ) {
            Request_Open();
        }
        if( Singleton<TheLog_DataManager>.instance.Data_Trade.tradeList.Count > 0 ) {
            Screen_CurTrade();
        }
        else {
            Screen_TradeSetting( id );
        }
    }

    /// <summary>
    /// Only the first trade entry is shown. Heroes beyond the slot count, or with no hero data,
    /// leave their slots untouched, and rates are rounded for the bars (33.6 becomes 34).
    /// rates.Count must not exceed progress_tierrates.Length.
    /// </summary>
    private void Screen_CurTrade() {
        Client_Trade tradeInfo = Singleton<TheLog_DataManager>.instance.Data_Trade.tradeList[ 0 ];
        for( int i=0;i<tradeInfo.heroidlist.Count;i++ ) {
            var hero = Singleton<TheLog_DataManager>.instance.GetHeroData( tradeInfo.heroidlist[ i ] );
            if( i < hsp.Length && hero != null ) {
                hsp[ i ].SetProfile(i, hero.character_parts, hero.tier.Value, hero.name.Value, hero.enhance.Value);
            }
            // The edge is set under the same hero and slot conditions as the profile just above.
            if( i < te.Length && hero != null ) {
                te[ i ].SetTierEdge(hero.tier.Value);
            }
        }
        for( int i=0;i<tradeInfo.rates.Count;i++ ) {
            progress_tierrates[ i ].SetProgressValue( Mathf.RoundToInt( tradeInfo.rates[ i ].Value ) );
        }
        // Relabels the button as skip and enables it, so Request_Trade takes its skip branch.
        lbl_btnTitle.text = Singleton<LocalizeSystem>.instance.GetSystemText( "HeroTrade_Btn_Skip" );

        btnTrade.isEnabled = true;
        if( TimerCoroutine != null ) {
            StopCoroutine( TimerCoroutine );
        }
        TimerCoroutine = StartCoroutine( CountTime( tradeInfo.finishtime.Value ) );
    }

    /// <summary>
    /// Every second it redraws the remaining time and the skip cost, seconds²×2 (90 s left shows
    /// 16200). The float clamp keeps the cast in range. Once the finish time has passed the loop
    /// ends and the panel closes itself.
    /// </summary>
    private IEnumerator CountTime( long targetTime ) {
        while( true ) {
            TimeSpan count = new TimeSpan( targetTime - DateTime.UtcNow.Ticks );
            lbl_timer.text = string.Format(
                Singleton<LocalizeSystem>.instance.GetSystemText( "HeroTrade_Time" ), count.Hours, count.Minutes, count.Seconds
            );
            float totalsec = count.TotalSeconds > float.MaxValue ? float.MaxValue : (float)count.TotalSeconds;
            lbl_cost.text = ( (long)(Mathf.Pow( totalsec, 2f ) * 2f) ).ToString( "n0" );

           
            
            if( targetTime - DateTime.UtcNow.Ticks < 0 ) {
                break;
            }
            yield return new WaitForSeconds( 1f );
        }
        // Cleared before closing so that later stop calls do not refer to a finished coroutine.
        TimerCoroutine = null;
        Request_Close();
    }

    /// <summary>
    /// Works as a toggle: a hero already in a slot is removed; otherwise it fills the first empty
    /// slot, and with all three full nothing changes beyond the recalculation. The ID is stored
    /// even when no hero data is found; CalculateTradeStatus then skips it.
    /// </summary>
    private void Screen_TradeSetting( int id ) {
        lbl_btnTitle.text = Singleton<LocalizeSystem>.instance.GetSystemText( "HeroTrade_Btn_Trade" );
        for( int i=0;i<idArray.Length;i++ ) {
            if( idArray[ i ] == id ) {
                RemoveItem( i );
                return;
            }
        }

        for( int i=0;i<idArray.Length;i++ ) {
            if( idArray[ i ] == -1 ) {
                idArray[ i ] = id;
                var hero = Singleton<TheLog_DataManager>.instance.GetHeroData( id );
                if (hero != null) {
                    hsp[i].SetProfile(i, hero.character_parts, hero.tier.Value,hero.name.Value,hero.enhance.Value);
                    te[ i ].SetTierEdge( hero.tier.Value );
                    ui_hero_list.SelectHeroItem( idArray[ i ], HeroItem.SlotColor.select_color );
                    Singleton<SoundPool>.instance.PlayAudio(Singleton<SoundPool>.instance.snd_hero_select);
                }
                break;
            }
        }
        CalculateTradeStatus();
    }

    /// <summary>
    /// Out-of-range or already empty slots are ignored. Removal always leaves fewer than three
    /// heroes, so the trade button is disabled.
    /// </summary>
    public void RemoveItem( int idx ) {
        if( idx < 0 || idx >= idArray.Length ) {
            return;
        }

        if( idArray[ idx ] == -1 ) {
            return;
        }
        hsp[ idx ].BlankProfile();
        te[ idx ].BlankEdge();
        ui_hero_list.DeselectHeroItem( idArray[ idx ] );
        idArray[ idx ] = -1;

        CalculateTradeStatus();
        Singleton<SoundPool>.instance.PlayAudio(Singleton<SoundPool>.instance.snd_hero_deselect);
        btnTrade.isEnabled = false;
    }
    
    /// <summary>
    /// Number of filled slots, 0 to 3.
    /// </summary>
    private int GetItemCount() {
        int sum = 0;
        for (int i = 0; i < idArray.Length; i++) {
            if (idArray[i] != -1) sum++;
        }

        return sum;
    }

    /// <summary>
    /// Looks up the trade rate row for each selected hero's tier. The five rates are averaged over
    /// the heroes found, while cost and delay are summed. Example: tier-1 rates of 50, 30 and 10
    /// give a bar of 30, and costs of 100 each show 300.
    /// </summary>
    private void CalculateTradeStatus() {
        float[] rates = new float[ 5 ];
        long cost = 0;
        int delaysec = 0;
        
        System.Collections.Generic.List<Hero> herolist = new System.Collections.Generic.List<Hero>();

        for( int i=0;i<idArray.Length;i++ ) {
            if( idArray[ i ] != -1 ) {
                Hero hero = Singleton<TheLog_DataManager>.instance.GetHeroData( idArray[ i ] );
                if( hero != null ) {
                    herolist.Add( hero );
                }
            }
        }

        for( int i=0;i<herolist.Count;i++ ) {
            traderatesTable.Row rate = Singleton<CSVDataManager>.instance.GetTradeRate( herolist[ i ].tier.Value );
            rates[ 0 ] += rate.rate_tier1;
            rates[ 1 ] += rate.rate_tier2;
            rates[ 2 ] += rate.rate_tier3;
            rates[ 3 ] += rate.rate_tier4;
            rates[ 4 ] += rate.rate_tier5;
            cost += rate.cost;
            delaysec += rate.delaysec;
        }

        for( int i=0;i<rates.Length;i++ ) {
            // With no heroes, every bar is zeroed, which also avoids dividing by zero.
            if( herolist.Count == 0 ) {
                rates[ i ] = 0;
                progress_tierrates[ i ].SetProgressValue( 0 );
                continue;
            }
            rates[ i ] /= herolist.Count;
            progress_tierrates[ i ].SetProgressValue( Mathf.RoundToInt( rates[ i ] ) );
        }

        lbl_cost.text = cost.ToString( "N0" );

        // delaysec is shown as hours, minutes and seconds; 5400 gives 1, 30, 0.
        TimeSpan time = new TimeSpan( 0, 0, delaysec );
        lbl_timer.text = string.Format(
            Singleton<LocalizeSystem>.instance.GetSystemText( "HeroTrade_Time_Forecast" ),
            time.Hours, time.Minutes, time.Seconds
        );

        // The button turns on, with its sound, only on the change to three heroes, not on later
        // recalculations.
        if( GetItemCount() >= 3 && !btnTrade.isEnabled ) {
            btnTrade.isEnabled = true;
            Singleton<SoundPool>.instance.PlayAudio( Singleton<SoundPool>.instance.snd_hero_trade_on );
        }
    }

    /// <summary>
    /// Builds the request from the current slots with the same sums and averages as
    /// CalculateTradeStatus. It returns null when fewer than three heroes resolve, and sets
    /// finishtime to now plus the summed delay in ticks.
    /// </summary>
    private Client_Trade GetTradeData() {
        System.Collections.Generic.List<Hero> herolist = new System.Collections.Generic.List<Hero>();
        for( int i=0;i<idArray.Length;i++ ) {
            if( idArray[ i ] != -1 ) {
                Hero hero = Singleton<TheLog_DataManager>.instance.GetHeroData( idArray[ i ] );
                if( hero != null ) {
                    herolist.Add( hero );
                }
            }
        }

        if( herolist.Count < 3 ) {
            return null;
        }

        float[] rates = new float[ 5 ];
        long cost = 0;
        int delaysec = 0;
        for( int i=0;i<herolist.Count;i++ ) {
            traderatesTable.Row rate = Singleton<CSVDataManager>.instance.GetTradeRate( herolist[ i ].tier.Value );
            rates[ 0 ] += rate.rate_tier1;
            rates[ 1 ] += rate.rate_tier2;
            rates[ 2 ] += rate.rate_tier3;
            rates[ 3 ] += rate.rate_tier4;
            rates[ 4 ] += rate.rate_tier5;
            cost += rate.cost;
            delaysec += rate.delaysec;
        }

        Client_Trade param = new Client_Trade();
        param.rates = new System.Collections.Generic.List<SecureVariable.SecureVar<float>>();
        for( int i=0;i<rates.Length;i++ ) {
            rates[ i ] /= herolist.Count;
            SecureVariable.SecureVar<float> temp = new SecureVariable.SecureVar<float>();
            temp.Value = rates[ i ];
            param.rates.Add( temp );
        }
        param.cost.Value = cost;
        param.herolist = herolist;
        TimeSpan time = new TimeSpan( 0, 0, delaysec );
        param.finishtime.Value = DateTime.UtcNow.Ticks + time.Ticks;

        return param;
    }

    /// <summary>
    /// With a trade running, it prices the skip with the same seconds²×2 formula as CountTime at
    /// the moment of the click and asks to skip; otherwise it asks to start a trade. The answers
    /// come back by method name to Response_SkipTime or Response_Trade.
    /// </summary>
    public void Request_Trade() {
        if( Singleton<TheLog_DataManager>.instance.Data_Trade.tradeList.Count > 0 ) {
            Client_Trade tradeInfo = Singleton<TheLog_DataManager>.instance.Data_Trade.tradeList[0];
            TimeSpan count = new TimeSpan(tradeInfo.finishtime.Value - DateTime.UtcNow.Ticks);
            float totalsec = count.TotalSeconds > float.MaxValue ? float.MaxValue : (float)count.TotalSeconds;
            skipcost.Value = (long)(Mathf.Pow(totalsec, 2f) * 2f);

            DialogueParameter param = new DialogueParameter();
            param.message = Singleton<LocalizeSystem>.instance.GetSystemText("Msg_Desc_TradeSkip");
            param.type = DIALOGUE_TYPE.YES_OR_NO;
            param.target = base.gameObject;
            param.spriteName = "icon_border";
            param.methodName = "Response_SkipTime";

            PopUpDialogue.instance.AddDialogueParameter(param);
        }
        else {
            DialogueParameter param = new DialogueParameter();   
            param.message = Singleton<LocalizeSystem>.instance.GetSystemText("Msg_Desc_TradeStart");
            param.type = DIALOGUE_TYPE.YES_OR_NO;
            param.target = base.gameObject;
            param.spriteName = "icon_border";
            param.methodName = "Response_Trade";

            PopUpDialogue.instance.AddDialogueParameter(param);
        }
    }

    /// <summary>
    /// Checks again that a trade still exists and that the gold covers the stored skip cost, then
    /// sends the first trade's id.
    /// </summary>
    public void Response_SkipTime( bool flag ) {

        if( !flag ) {
            return;
        }
        if( Singleton<TheLog_DataManager>.instance.Data_Trade.tradeList.Count > 0 ) {
            if (Singleton<TheLog_DataManager>.instance.HasGold(skipcost.Value)) {
                int uid = Singleton<TheLog_DataManager>.instance.Data_Trade.tradeList[0].id;
                LogNetworkController.instance.TradeImmediate( uid, Result_TradeImmediate );
            }
            else {
                PopUpDialogue.instance.MoveToNegShop();
            }
        }
    }

    /// <summary>
    /// Rebuilds the trade from the current selection, shows the trade error dialogue when it is
    /// incomplete, and otherwise sends the UIDs of exactly the first three heroes if the gold
    /// covers the summed cost.
    /// </summary>
    public void Response_Trade( bool flag ) {
        if( !flag ) {
            return;
        }

        Client_Trade tradeInfo = GetTradeData();

        if( tradeInfo == null ) {
            DialogueParameter param = new DialogueParameter();
            param.message = Singleton<LocalizeSystem>.instance.GetSystemText("Msg_Desc_TradeError");
            param.type = DIALOGUE_TYPE.CONFIRM_ONLY;
            param.target = base.gameObject;
            param.spriteName = "icon_negative";
            PopUpDialogue.instance.AddDialogueParameter(param);
            return;
        }

        if( Singleton<TheLog_DataManager>.instance.HasGold( tradeInfo.cost.Value ) ) {
            System.Collections.Generic.List<int> heroid_list = new System.Collections.Generic.List<int>();
            heroid_list.Add( tradeInfo.herolist[ 0 ].UID.Value );
            heroid_list.Add( tradeInfo.herolist[ 1 ].UID.Value );
            heroid_list.Add( tradeInfo.herolist[ 2 ].UID.Value );
            LogNetworkController.instance.Trade( heroid_list, Result_Trade );
        }
        else {
            PopUpDialogue.instance.MoveToNegShop();
        }
    }

    /// <summary>
    /// Success reloads the trade list and player data; -3 opens the shop, and any other code shows
    /// the trade error.
    /// </summary>
    private void Result_Trade( Int32Value data ) {
        if( data.response.result == 0 ) {
            Singleton<TheLog_DataManager>.instance.Request_GetTradeList();
            Singleton<TheLog_DataManager>.instance.Request_GetUserPlayerData( true );//플레이어 정보 갱신
        }
        else if( data.response.result == -3 ) {
            PopUpDialogue.instance.MoveToNegShop();
        }
        else {
            DialogueParameter param = new DialogueParameter();
            param.message = Singleton<LocalizeSystem>.instance.GetSystemText("Msg_Desc_TradeError");
            param.type = DIALOGUE_TYPE.CONFIRM_ONLY;
            param.spriteName = "icon_negative";
            PopUpDialogue.instance.AddDialogueParameter(param);
        }
    }

    /// <summary>
    /// Success passes the returned value to RefreshTradeResult, reloads player data and clears the
    /// hero list's selection IDs; -2 opens the shop, and other codes show the network error.
    /// </summary>
    private void Result_TradeImmediate( Int32Value data  ) {
        if( data.response.result == 0 ) {
            Singleton<TheLog_DataManager>.instance.RefreshTradeResult( data.value );  //거래요청 -> 완료 table만
            Singleton<TheLog_DataManager>.instance.Request_GetUserPlayerData( true );//플레이어 정보 갱신
            ui_hero_list.selectIDs.Clear();
        }
        else if( data.response.result == -2 ) {
            PopUpDialogue.instance.MoveToNegShop();
        }
        else {
            DialogueParameter param = new DialogueParameter();
            param.message = Singleton<LocalizeSystem>.instance.GetSystemText("Msg_Desc_NetworkProcError");
            param.type = DIALOGUE_TYPE.CONFIRM_ONLY;
            param.spriteName = "icon_negative";
            PopUpDialogue.instance.AddDialogueParameter(param);
        }
    }
}
