/*
 * Logs game events to Firebase Analytics. InitializeFirebase turns collection on and sends the
 * connect event, and OnDestroy turns collection off again. Each SendEvent method builds a fixed
 * set of named parameters from its arguments and logs them under a fixed event name, so the event
 * and parameter strings must stay stable for the reports that read them.
 */
using Firebase.Analytics;
using System;
using System.Collections.Generic;
using UnityEngine;

public class Firebase_Manager : Singleton<Firebase_Manager>
{
    public Firebase_Manager()
    {
    }

    public void InitializeFirebase()
    {
        // Collection is enabled before the first event, so the connect event that follows is
        // recorded.
        FirebaseAnalytics.SetAnalyticsCollectionEnabled(true);

        SendEvent_Connect();
    }

    void OnDestroy()
    {
        FirebaseAnalytics.SetAnalyticsCollectionEnabled(false);
    }

    public void SendEvent_Connect()
    {
        FirebaseAnalytics.LogEvent("접속");
    }

    public void SendEvent_Purchase(List<IapResponse.Product> products)
    {
        foreach (IapResponse.Product p in products)
        {
            // Each product is logged as a separate add-payment-info event with the currency fixed
            // to KRW, so a list of three products gives three events. An empty list logs nothing.
            Parameter[] param = {
                new Parameter(FirebaseAnalytics.ParameterItemId, p.id),
                new Parameter(FirebaseAnalytics.ParameterCurrency, "KRW"),
                new Parameter(FirebaseAnalytics.ParameterPrice, p.price),
                new Parameter(FirebaseAnalytics.ParameterItemCategory, p.type)
            };

            FirebaseAnalytics.LogEvent(FirebaseAnalytics.EventAddPaymentInfo, param);
        }
    }

    /// <summary>
    /// 어드벤쳐던전입장
    /// </summary>
    /// <param name="type"></param>
    /// <param name="gateid"></param>
    public void SendEvent_AdventureEnter(string type, int gateid)
    {
        // gateid is passed as an int, so Firebase stores it as a numeric parameter rather than
        // text.
        Parameter[] param = {
                new Parameter("타입", type),
                new Parameter("게이트", gateid)
            };

        FirebaseAnalytics.LogEvent("어드벤쳐던전입장", param);
    }

    /// <summary>
    /// 어드벤쳐던전결과
    /// </summary>
    /// <param name="type"></param>
    /// <param name="result"></param>
    /// <param name="gateid"></param>
    public void SendEvent_AdventureResult(string type, int gateid, string result)
    {
        // This uses the same type and gate parameter keys as the enter event, so results can be
        // matched to entries.
        Parameter[] param = {
                new Parameter("타입", type),
                new Parameter("게이트", gateid),
                new Parameter("결과", result)
            };

        FirebaseAnalytics.LogEvent("어드벤쳐던전결과", param);
    }

    /// <summary>
    /// 아레나
    /// </summary>
    public void SendEvent_ArenaEnter()
    {
        // Only the enter action is logged here under the arena event name.
        Parameter[] param = {
                new Parameter("액션", "입장")
            };
        FirebaseAnalytics.LogEvent("아레나", param);
    }

    /// <summary>
    /// 모험가모집
    /// </summary>
    public void SendEvent_RecruitHero(string itemname, string title)
    {
        Parameter[] param = {
                new Parameter("모집종류", itemname),
                new Parameter("작위", title)
            };

        FirebaseAnalytics.LogEvent("모험가모집", param);
    }

    /// <summary>
    /// 히어로스킬변경
    /// </summary>
    public void SendEvent_UseSkillChange_Hero(string heroname, string skill)
    {
        Parameter[] param = {
                new Parameter("히어로", heroname),
                new Parameter("변경전스킬", skill)
            };

        FirebaseAnalytics.LogEvent("스킬변경", param);
    }

    /// <summary>
    /// 아이템-사용-전서구
    /// </summary>
    public void SendEvent_UseWorldTimelineMessage()
    {
        // This and SendEvent_EarnRpItem share one event name and are told apart by the action
        // parameter. Here the quantity is the text "1", while the earn event sends a number.
        Parameter[] param = {
                new Parameter("아이템정보", "전서구"),
                new Parameter("수량", "1"),
                new Parameter("액션", "사용")
            };

        FirebaseAnalytics.LogEvent("아이템", param);
    }

    /// <summary>
    /// 아이템-획득-항해일지
    /// </summary>
    public void SendEvent_EarnRpItem(int qty)
    {
        // qty is sent as a numeric parameter, so totals can be summed across events.
        Parameter[] param = {
                new Parameter("아이템정보", "항해일지"),
                new Parameter("수량", qty),
                new Parameter("액션", "획득")
            };

        FirebaseAnalytics.LogEvent("아이템", param);
    }

    public void SendEvent_Error(string error)
    {
        // The whole error text goes into a single parameter of the Exception event.
        Parameter[] param = {
                new Parameter("Log", error)
            };

        FirebaseAnalytics.LogEvent("Exception", param);
    }

}
