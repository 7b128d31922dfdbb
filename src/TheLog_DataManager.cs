/*
 * Holds the client's copy of the player's account, heroes, teams, ships, recruits, trades, shop
 * and purchase data, and refreshes it from server replies. Each Request_ method hands a callback
 * to LogNetworkController, and the matching Response_ method goes on only when response.result is
 * 0, writes into the Data_ fields and, for several replies, queues a confirm-only error dialogue
 * on failure. Some requests take a GameObject that is kept in a per-request field and sent a Unity
 * message after a successful reply, then cleared, so only the latest caller of each kind hears
 * back. The currency helpers, lookups and RefreshAllData read and change the same Data_ objects
 * that the replies fill.
 */
using UnityEngine;
using System.Collections.Generic;
using Log_ProtoBuf_Data;
using System;
using System.Linq;

public class TheLog_DataManager : Singleton<TheLog_DataManager>
{

    public const string filepath = "lsdata";
    public const string encryt = "&encrypt=true&password=SAVE_PASSWORD_PLACEHOLDER";

    /// <summary>
    /// Each ES2 key names the same file with a different tag, so account, timeline and shop entries
    /// sit side by side in one encrypted save.
    /// </summary>
    public const string AccountSaveID = "lsdata?tag=account&encrypt=true&password=SAVE_PASSWORD_PLACEHOLDER";
    public const string TimeLineSaveID = "lsdata?tag=timeline&encrypt=true&password=SAVE_PASSWORD_PLACEHOLDER";
    public const string ShopSaveID = "lsdata?tag=shop&encrypt=true&password=SAVE_PASSWORD_PLACEHOLDER";

    /// <summary>
    /// Each notify field holds at most one target: a second request of the same kind before the
    /// reply replaces the first caller, who is then never told.
    /// </summary>
    private GameObject notifyGetUserPlayerData = null;
    private GameObject notifyGetInventory = null;
    private GameObject notifyGetHero = null;
    private GameObject notifyGetShipBuildList = null;
    private GameObject notifyGetTeam = null;

    public TheLogData.UserInfo Data_UserInfo = new TheLogData.UserInfo();
    public TheLogData.HeroList Data_HeroList = new TheLogData.HeroList();

    /// <summary>
    /// Teams are split by type, and AddTeamData also stores secret-mission teams in
    /// Data_TeamExplore.
    /// </summary>
    public TheLogData.TeamList Data_TeamBattle = new TheLogData.TeamList();
    public TheLogData.TeamList Data_TeamTrade = new TheLogData.TeamList();
    public TheLogData.TeamList Data_TeamExplore = new TheLogData.TeamList();

    public TheLogData.Client_RecruitList Data_Recruit = new TheLogData.Client_RecruitList();
    public TheLogData.Client_TradeList Data_Trade = new TheLogData.Client_TradeList();

    public TheLogData.TimelineDataList Data_Timeline = new TheLogData.TimelineDataList();
    public TheLogData.ShopItems Data_ShopItems = new TheLogData.ShopItems();

    public TheLogData.ShipList Data_Ship = new TheLogData.ShipList();
    public TheLogData.ShipBuildList Data_ShipBuild = new TheLogData.ShipBuildList();

    // 인앱 상품정보
    public TheLogData.PurchaseInfo Data_PurchaseInfo = new TheLogData.PurchaseInfo();

    /// <summary>
    /// The getter reads from the save each time and gives string.Empty when nothing was stored
    /// under AccountSaveID; the setter writes to the save on every assignment.
    /// </summary>
    public string AccountInfo
    {
        get
        {
	        return ES2.Exists(AccountSaveID) ? ES2.Load<string>(AccountSaveID) : string.Empty;
        }
        set
        {
            ES2.Save(value, AccountSaveID);
        }
    }

    /// <summary>
    /// Looks only in the list for the given type. Any other type, Type_Secretmission included,
    /// matches no case and returns null, even though such teams live in Data_TeamExplore; the id
    /// overload reaches them.
    /// </summary>
    public TheLogData.Team GetTeamData(TheLogData.HeroTeam_Type type, int id)
    {
        TheLogData.Team find_data = null;
        switch (type)
        {
            case TheLogData.HeroTeam_Type.Type_Battle:
                if(Data_TeamBattle.TeamDic.ContainsKey(id))
                    find_data = Data_TeamBattle.TeamDic[id];
                break;
            case TheLogData.HeroTeam_Type.Type_Trade:
                if (Data_TeamTrade.TeamDic.ContainsKey(id))
                    find_data = Data_TeamTrade.TeamDic[id];
                break;
            case TheLogData.HeroTeam_Type.Type_Explore:
                if (Data_TeamExplore.TeamDic.ContainsKey(id))
                    find_data = Data_TeamExplore.TeamDic[id];
                break;
        }
        return find_data;
    }

    /// <summary>
    /// Searches battle, then trade, then explore and returns the first match, so an id present in
    /// two lists resolves to the earlier one; null when no list has it.
    /// </summary>
    public TheLogData.Team GetTeamData(int id)
    {
        TheLogData.Team find_data = null;

        find_data = Data_TeamBattle.GetTeamData(id);
        if (find_data != null)
            return find_data;
        
        find_data = Data_TeamTrade.GetTeamData(id);
        if (find_data != null)
            return find_data;

        find_data = Data_TeamExplore.GetTeamData(id);
        return find_data;
    }

    public TheLogData.Hero GetHeroData(int id)
    {
        TheLogData.Hero find_data = null;
        if (Data_HeroList.HeroDic.ContainsKey(id))
            find_data = Data_HeroList.HeroDic[id];
        return find_data;
    }

    public TheLogData.Ship GetShipData(int id)
    {
        TheLogData.Ship find_data = null;
        if (Data_Ship.dicShips.ContainsKey(id))
            find_data = Data_Ship.dicShips[id];
        return find_data;
    }

    /// <summary>
    /// Same search order as the id overload, keyed by team name instead.
    /// </summary>
    public TheLogData.Team GetTeamData(string name)
    {
        TheLogData.Team find_data = null;

        find_data = Data_TeamBattle.GetTeamData(name);
        if (find_data != null)
            return find_data;

        find_data = Data_TeamTrade.GetTeamData(name);
        if (find_data != null)
            return find_data;

        find_data = Data_TeamExplore.GetTeamData(name);
        return find_data;
    }

    // team with heroes, need not Dock_ship UI
    public TheLogData.Hero GetTeamHero(string name, int index)
    {
        // Returns null in three cases: no team by that name, an index outside heroID_Array, or a
        // hero id missing from HeroDic. For example, index 3 on a three-slot team returns null
        // before any hero lookup.
        TheLogData.Team team = GetTeamData(name);
        if (team == null)
            return null;

        if (index < 0 || index >= team.heroID_Array.Length)
            return null;

        TheLogData.Hero hero = GetHeroData(team.heroID_Array[index].Value);

        return hero;
    }

    public void CheckUserAchievements()
    {
        for (int i = 0; i < LogAchievements.TITLE.Length; i++)
        {
            // Achievement i is unlocked once honortitle is at least i + 2. For example, title 4
            // unlocks indices 0, 1 and 2, while a title of 1 unlocks none. Unlocking is
            // repeated on every call.
            if (i <= (Data_UserInfo.honortitle.Value - 2))
                SA.Common.Pattern.Singleton<GooglePlayManager>.Instance.UnlockAchievementById(LogAchievements.TITLE[i]);
        }
    }

    /// <summary>
    /// titleId must be at least 2 and no more than TITLE.Length + 1, or the index titleId - 2 falls
    /// outside TITLE. Title 3 unlocks TITLE[1], which matches the rule CheckUserAchievements
    /// applies.
    /// </summary>
    public void UpdateTitle(int titleId)
    {
        Data_UserInfo.honortitle.Value = titleId;
        SA.Common.Pattern.Singleton<GooglePlayManager>.Instance.UnlockAchievementById(LogAchievements.TITLE[titleId - 2]);
    }

    public void ShowCoinEffect(long gold)
    {
        // Takes a pooled Coin and parents it under the shared coinParent before playing the
        // effect.
        Coin effect = (ObjectPoolManager.GetInstance().coinPool.PopObject() as Coin);
        effect.transform.parent = ObjectPoolManager.GetInstance().coinParent;
        effect.ShowEffect(gold);
    }

    public void DecreaseGold(long gold)
    {
        // Adds the argument, so callers pass a negative amount to spend, and the result is clamped
        // at zero: with 50 gold, DecreaseGold(-80) leaves 0.
        Data_UserInfo.gold.Value = ((Data_UserInfo.gold.Value + gold) < 0) ? 0 : (Data_UserInfo.gold.Value + gold);
    }

    public bool UpdateGold(long gold)
    {
        // Only a spend that would go below zero is refused, and gold is then left unchanged. With
        // 50 gold, -80 returns false and keeps 50, while -30 leaves 20 and returns true. Positive
        // amounts are always added.
        if (gold < 0 && (Data_UserInfo.gold.Value + gold) < 0)
            return false;

        Data_UserInfo.gold.Value += gold;
        return true;
    }
    public bool HasGold(long value)
    {
        // True when gold is at least value, so an exact match counts as enough.
        if (Data_UserInfo.gold.Value < value)
            return false;

        return true;
    }

    public void DecreaseDiamond(long value)
    {
        // Same clamp-at-zero rule as DecreaseGold, applied to diamonds.
        Data_UserInfo.diamond.Value = ((Data_UserInfo.diamond.Value + value) < 0) ? 0 : (Data_UserInfo.diamond.Value + value);
    }

    public bool UpdateDiamond(long value)
    {
        // Same refusal rule as UpdateGold. On success the diamond sound plays for gains and spends
        // alike.
        if (value < 0 && (Data_UserInfo.diamond.Value + value) < 0)
            return false;

        Data_UserInfo.diamond.Value += value;
        Singleton<SoundPool>.instance.PlayAudio(Singleton<SoundPool>.instance.snd_diamond);
        return true;
    }
    public bool HasDiamond(long value)
    {
        if (Data_UserInfo.diamond.Value < value)
            return false;

        return true;
    }

    public bool UpdateHonor(int honor)
    {
        // Only the pending nonProceed_honor is reduced; honor.Value stays as it is. onModifyData
        // is raised by hand with the honor field so its listeners refresh anyway. The result is
        // always true.
        Data_UserInfo.nonProceed_honor -= honor;
        if (Data_UserInfo.honor.onModifyData != null)
        {
            Data_UserInfo.honor.onModifyData(Data_UserInfo.honor);
        }
        return true;
    }

    public void SetNonProceedHonor(int value)
    {
        Data_UserInfo.nonProceed_honor = value;
    }

    public bool UpdateEvil(int evil)
    {
        // Mirrors UpdateHonor for evil: the pending value is reduced, evil.Value is untouched,
        // listeners are called, and the result is always true.
        Data_UserInfo.nonProceed_evil -= evil;
        if (Data_UserInfo.evil.onModifyData != null)
        {
            Data_UserInfo.evil.onModifyData(Data_UserInfo.evil);
        }
        return true;
    }

    public void SetEvil(int evil)
    {
        Data_UserInfo.evil.Value = evil;
    }

    public void SetNonProceedEvil(int value)
    {
        Data_UserInfo.nonProceed_evil = value;
    }

    public void UpdateEvil_Weight(float value)
    {
        // The product is truncated toward zero by the int cast: evil 15 with weight 0.5 gives 7.5,
        // stored as 7.
        Data_UserInfo.evil.Value = (int)(Data_UserInfo.evil.Value * value);
    }

    // 클라이언트의 데이터를 정리한다
    public void RefreshAllData()
    {
        // Every hero and ship is reset to -1 first, so a unit that no team lists any more ends up
        // unassigned. The loops below then give back the ids from the current teams.
        foreach (TheLogData.Hero hero in Data_HeroList.HeroDic.Values)
            hero.teamid.Value = -1;

        foreach (TheLogData.Ship ship in Data_Ship.dicShips.Values)
            ship.teamid = -1;

        // Teams are processed battle, then trade, then explore. A hero or ship named by two teams
        // keeps the id of the last team that claims it.
        foreach (TheLogData.Team team in Data_TeamBattle.TeamDic.Values)
        {
            // Reads exactly slots 0 to 2, so each team's heroID_Array must have at least three
            // entries. Ids with no matching hero are skipped.
            for (int i = 0; i < 3; i++)
            {
                TheLogData.Hero hero = GetHeroData(team.heroID_Array[i].Value);
                if (hero != null)
                    hero.teamid.Value = team.id.Value;
            }
            TheLogData.Ship ship = GetShipData(team.shipid);
            if (ship != null)
                ship.teamid = team.id.Value;
        }

        foreach (TheLogData.Team team in Data_TeamTrade.TeamDic.Values)
        {
            for (int i = 0; i < 3; i++)
            {
                TheLogData.Hero hero = GetHeroData(team.heroID_Array[i].Value);
                if (hero != null)
                    hero.teamid.Value = team.id.Value;
            }
            TheLogData.Ship ship = GetShipData(team.shipid);
            if (ship != null)
                ship.teamid = team.id.Value;
        }

        foreach (TheLogData.Team team in Data_TeamExplore.TeamDic.Values)
        {
            for (int i = 0; i < 3; i++)
            {
                TheLogData.Hero hero = GetHeroData(team.heroID_Array[i].Value);
                if (hero != null)
                    hero.teamid.Value = team.id.Value;
            }
            TheLogData.Ship ship = GetShipData(team.shipid);
            if (ship != null)
                ship.teamid = team.id.Value;
        }
    }

    // 유저의 객체를 요청한다.
    public void Request_GetUserData()
    {
        // No notify target is taken; the reply updates Data_UserInfo and starts the follow-up
        // steps itself.
        LogNetworkController.instance.GetUserData(Response_GetUserData, null);
    }
    // 유저 객체 요청 리스폰스
    public void Response_GetUserData(User data)
    {
        // On success the profile is copied, the stored client version is brought up to date, then
        // either the tutorial is shown or the event check runs, and Firebase is set up. This
        // happens on every successful reply, including the ones Response_CheckEvent asks for.
        if (data.response.result == 0)
        {
            Data_UserInfo.id.Value = data.id;
            Data_UserInfo.name.Value = data.nickName;
            Data_UserInfo.symbol_bg_id.Value = data.symbolBgId;
            Data_UserInfo.symbol_fg_id.Value = data.symbolFgId;
            Data_UserInfo.SetBtPkg(data.btPkg);

            Data_UserInfo.viplimit.Value = data.vipLimit;
            Data_UserInfo.wheels.Value = data.wheels;

            var lobbyScene = GameObject.FindObjectOfType<AccountManager>();
            // When the running client version differs from the server's lastVersion, it is sent
            // up, and Response_UpdateLastVersion stores the value the server echoes back.
            if(Singleton<ClientInfo>.instance.CLIENT_VERSION != data.lastVersion)
            {
                // send a request to update lastVersion
                StringValue req = new StringValue();
                req.value = Singleton<ClientInfo>.instance.CLIENT_VERSION;
                LogNetworkController.instance.UpdateLastVersion(req, Response_UpdateLastVersion);
            }

            // The event check runs only for players who have finished the tutorial.
            if (!data.isTutorialCompleted)
            {
                Singleton<TutorialManager>.instance.Show();
            }
            else
            {
                Singleton<TutorialManager>.instance.Clear();
                Request_CheckEvent();
            }
            
            Singleton<Firebase_Manager>.instance.InitializeFirebase();
        }
        else
        {
            // On a failed reply no profile field is touched; the player only sees a localized
            // network-error dialogue.
            DialogueParameter param = new DialogueParameter();
            param.type = DIALOGUE_TYPE.CONFIRM_ONLY;
            param.spriteName = "icon_border";
            param.message = Singleton<LocalizeSystem>.instance.GetSystemText("Msg_Desc_NetworkProcError");
            PopUpDialogue.instance.AddDialogueParameter(param);
        }
    }

    private void Response_UpdateLastVersion(StringValue data)
    {
        if(data.response.result == 0)
        {
            // lastVersion is set from the server's answer rather than the sent value, and only
            // when the update succeeded.
            Data_UserInfo.lastVersion.Value = data.value;
        }
    }

    // 유저 계정정보 요청
    public void Request_GetUserPlayerData(bool bLoading = true, GameObject notifyTarget = null)
    {
        // Assigned directly, so passing null also drops any target left by an earlier request.
        notifyGetUserPlayerData = notifyTarget;
        LogNetworkController.instance.GetUserPlayerData(Response_GetUserPlayerData, null, bLoading);
    }

    public void Response_GetUserPlayerData(UserPlayer data)
    {
        // On success currencies, hero slots, title, RP, artifact effects and the shop refresh
        // count are copied. Achievements are then checked against the new title, and the stored
        // target is told last, after every field is in place. On failure the target stays stored.
        if (data.response.result == 0)
        {
            Data_UserInfo.diamond.Value = data.diamond;
            Data_UserInfo.gold.Value = data.gold;
            Data_UserInfo.evil.Value = data.evil;
            Data_UserInfo.honor.Value = data.honor;
            Data_UserInfo.heromax.Value = data.heroMax;
            Data_UserInfo.heroslotextendcount.Value = data.heroExtension;

            // It fires only on the step from title 2 to 3 or higher, read before honortitle is
            // overwritten below; the new title is set first, as CheckReview asks only from title 3.
            if (Data_UserInfo.honortitle.Value == 2 && data.title >= 3)
            {
                Data_UserInfo.honortitle.Value = data.title;
                var gameProc = GameObject.FindObjectOfType<GameProc>();
                if(gameProc != null)
                    gameProc.CheckReview(false);
            }

            Data_UserInfo.honortitle.Value = data.title;
            // The RP maximum is written before the current RP and recharge time from the same
            // reply.
            Data_UserInfo.SetRPMax(data.maxRp);
            Data_UserInfo.SetRP(data.rp, data.rpRechargedAt);
            Data_UserInfo.rpConsumption.Value = data.rpConsumption;

			Data_UserInfo.artifactGoldEffect = data.artifactGoldEffect;
			Data_UserInfo.artifactHonorEffect = data.artifactHonorEffect;
			Data_UserInfo.artifactMaxRp = data.artifactMaxRp;
			Data_UserInfo.artifactRpRechargeAmount = data.artifactRpRechargeAmount;
			Data_UserInfo.artifactShopRefreshTime = data.artifactShopRefreshTime;
			Data_UserInfo.artifactHeroSkillChangePrice = data.artifactHeroTrainingBookExp;
			Data_UserInfo.artifactHeroRecruitDelay = data.artifactHeroRecruitDelay;
			Data_UserInfo.artifactHeroTradeDelay = data.artifactHeroTradeDelay;
			Data_UserInfo.artifactShipBuildDelay = data.artifactShipBuildDelay;
			Data_UserInfo.artifactShipRepair = data.artifactShipRepair;

            Data_ShopItems.refreshCount = data.shopRefreshedCnt;

            // Runs after honortitle is updated so that every title achievement reached so far is
            // unlocked.
            CheckUserAchievements();

			if (notifyGetUserPlayerData != null)
			{
				notifyGetUserPlayerData.SendMessage("NotifyGetUserPlayerData", SendMessageOptions.DontRequireReceiver);
				notifyGetUserPlayerData = null;
			}
        }
        else
        {
            DialogueParameter param = new DialogueParameter();
            param.type = DIALOGUE_TYPE.CONFIRM_ONLY;
            param.spriteName = "icon_border";
            param.message = Singleton<LocalizeSystem>.instance.GetSystemText("Msg_Desc_NetworkProcError");
            PopUpDialogue.instance.AddDialogueParameter(param);
        }
    }

 #region USER INVENTORY

 // 인벤토리 객체 요청
 public void Request_GetInventory(bool bLoading = true, GameObject notifyTarget = null)
 {
     // Net effect is a plain assignment: a null target clears any earlier one.
     notifyGetInventory = null;
     if (notifyTarget != null)
     {
         notifyGetInventory = notifyTarget;
     }
     
     LogNetworkController.instance.GetUserInventory(Response_GetInventory, bLoading);
 }

 // 인벤토리 객체 요청 리스폰스
 public void Response_GetInventory(UserInventory data)
 {
     // On success the inventory is applied, an open UserItemViewer redraws its slots, artifact 100
     // unlocks its achievement, and the target is told. On failure the target is kept, so the next
     // successful inventory reply will notify it.
     if (data.response.result == 0)
     {
         Data_UserInfo.SetInventoryDatas(data);
			var userItemViewer = GameObject.FindObjectOfType<UserItemViewer>();
			if (userItemViewer != null)
			{
				userItemViewer.SetAllSlots();
			}

		  // 최초 유물 획득시
		  if(Data_UserInfo.HasArtifact(100))
			  LogAchievements.UnlockGetArtifactAchievement(100);
		
		  if(notifyGetInventory != null)
		  {
              notifyGetInventory.SendMessage("NotifyGetInventory", SendMessageOptions.DontRequireReceiver);
              notifyGetInventory = null;
		  }
     }
     else
     {
            DialogueParameter param = new DialogueParameter();
            param.type = DIALOGUE_TYPE.CONFIRM_ONLY;
            param.spriteName = "icon_border";
            param.message = Singleton<LocalizeSystem>.instance.GetSystemText("Msg_Desc_NetworkProcError");
            PopUpDialogue.instance.AddDialogueParameter(param);
     }
 }
#endregion

    // 오프시간에 대한 RP게이지 상태 갱신
    public void Request_RPRefresh()
    {
        // Passes false where other calls pass bLoading, and takes no notify target.
        LogNetworkController.instance.RPRefresh(Response_RPRefresh, false);
    }
    // 오프시간에 대한 RP게이지 상태 갱신 리스폰스
    void Response_RPRefresh(RefreshedRp data)
    {
        if (data.response.result == 0)
        {
            // Both the current RP and the time of the next recharge come from the server reply.
            Data_UserInfo.SetRP(data.rp, data.rechargeAt);
        }
        else
        {
            DialogueParameter param = new DialogueParameter();
            param.type = DIALOGUE_TYPE.CONFIRM_ONLY;
            param.spriteName = "icon_border";
            param.message = Singleton<LocalizeSystem>.instance.GetSystemText("Msg_Desc_ErrorRechargRP");
            PopUpDialogue.instance.AddDialogueParameter(param);
        }
    }

    public void Request_CheckEvent()
    {
        LogNetworkController.instance.CheckEvent(Response_CheckEvent);
    }

    void Response_CheckEvent(BoolValue data)
    {
        // A true answer re-requests the user data and opens the mail popup if one is in the scene.
        // Response_GetUserData calls Request_CheckEvent again for players past the tutorial, so
        // each true answer starts another round, and the rounds stop once the server answers
        // false.
        if(data.response.result == 0 && data.value)
        {
            Request_GetUserData();
            var mail = GameObject.FindObjectOfType<Popup_Mail>();
            if(mail != null)
                mail.CustomShow();
        }
    }

    // 영웅 리스트 요청
    public void Request_GetHeroList(bool bLoading = true)
    {
        LogNetworkController.instance.GetHeroList(Response_GetHeroList, null, bLoading);
    }
    // 영웅 리스트 요청 리스폰스
    void Response_GetHeroList(UserHeroList data)
    {
        if (data.response.result == 0)
        {
            // SetHeroes is given the whole server list, unlike Response_GetHero, which adds heroes
            // one at a time.
            Data_HeroList.SetHeroes(data.heroes);
        }
    }
    // 단일대상 영웅 리스트 요청
    public void Request_GetHero(int hero_id, GameObject notifyTarget = null)
    {
        notifyGetHero = null;
        if (notifyTarget != null)
        {
            notifyGetHero = notifyTarget;
        }
        System.Collections.Generic.List<int> hero_ids = new System.Collections.Generic.List<int>();
        hero_ids.Add(hero_id);
        // The single id goes out as a one-item list and shares Response_GetHero with the
        // multi-hero request.
        LogNetworkController.instance.GetHero(hero_ids, Response_GetHero, null, true);
    }

    public void Request_GetHeroes(System.Collections.Generic.List<int> hero_ids, GameObject notifyTarget = null)
    {
        notifyGetHero = null;
        if (notifyTarget != null)
        {
            notifyGetHero = notifyTarget;
        }

        // A null or empty list makes no network call; the target is told at once, so callers get
        // the same message either way.
        if (hero_ids == null || hero_ids.Count <= 0)
        {
            if (notifyGetHero != null)
            {
                notifyGetHero.SendMessage("NotifyGetHero", SendMessageOptions.DontRequireReceiver);
                notifyGetHero = null;
            }
        }
        else
        {
            LogNetworkController.instance.GetHero(hero_ids, Response_GetHero, null, true);
        }
    }
    // 단일대상 영웅 리스트 요청 리스폰스
    void Response_GetHero(UserHeroList data)
    {
        // Each hero in the reply is added to Data_HeroList before the target is told.
        // RefreshRecruitResult and RefreshTradeResult send their own GetHero requests to this same
        // handler, so their replies can also notify and clear a target stored by Request_GetHero.
        if (data.response.result == 0)
        {
            foreach (UserHero hero in data.heroes)
            {
                Data_HeroList.AddHero(hero);
            }

            if (notifyGetHero != null)
            {
                notifyGetHero.SendMessage("NotifyGetHero", SendMessageOptions.DontRequireReceiver);
                notifyGetHero = null;
            }
        }
    }
    // 영웅 모집 리스트 요청
    public void Request_GetRecruitList()
    {
        LogNetworkController.instance.GetRecruitList(Response_GetRecruitList, null);
    }
    // 영웅 모집 리스트 요청 리스폰스
    void Response_GetRecruitList(RecruitList data)
    {
        if (data.response.result == 0)
        {
            // Each server recruit becomes a Client_Recruit whose finish_time is hireAt converted
            // by JavaToCSharpUTC and stored as DateTime ticks. It is added under its recruit id.
            foreach (Recruit recruit in data.recruits)
            {
                TheLogData.Client_Recruit client_data = new TheLogData.Client_Recruit();
                client_data.recruit_id.Value = recruit.id;
                int sec = Singleton<CSVDataManager>.instance.GetRecruitItem(recruit.id).delaysec;
                client_data.finish_time.Value = QualalinLibrary.JavaToCSharpUTC(recruit.hireAt).Ticks;
                client_data.heroesid = recruit.heroes;

                Data_Recruit.AddRecruit(client_data.recruit_id.Value, client_data);
            }
        }
    }

    // 영웅 모집 결과 요청
    public void Request_ResultRecruit(int id, bool bloading = true)
    {
        Int32Value data = new Int32Value();
        data.value = id;
        LogNetworkController.instance.RecruitResult(data, Response_ResultRecruit, bloading);
    }
    // 영웅 모집 결과 요청 리스폰스
    void Response_ResultRecruit(Int32Value data)
    {
        if (data.response.result == 0)
        {
            RefreshRecruitResult(data.value);
        }
    }

    public void RefreshRecruitResult(int recruitid)
    {
        // An unknown recruit id returns at once: no hero request, event or sound.
        TheLogData.Client_Recruit recruit = Data_Recruit.GetRecruit(recruitid);
        if (recruit == null)
            return;

        // 새로운 영웅들을 클라에 적용한다
        foreach (int heroid in recruit.heroesid)
        {
            // One GetHero request and one timeline event go out per hero, so a recruit with three
            // heroes gives three separate replies to Response_GetHero.
            System.Collections.Generic.List<int> ls_int = new System.Collections.Generic.List<int>();
            ls_int.Add(heroid);
            LogNetworkController.instance.GetHero(ls_int, Response_GetHero, null, true);
            Singleton<SystemTimelineMessenger>.instance.Request_GenerateRecruitEvent(heroid, recruitid);
        }

        // The recruit sound plays once per finished recruit, however many heroes it brought.
        Singleton<SoundPool>.instance.PlayAudio(Singleton<SoundPool>.instance.snd_hero_recruit);

        // 영웅 리스트에서의 유저데이타는 서버에서 이미 지웠다.
        // 그러므로 나도 영웅 모집 리스트에서 지워준다
        
        Data_Recruit.RemoveRecruit(recruitid);
    }

    // 영웅 트레이드 리스트 요청
    public void Request_GetTradeList()
    {
        LogNetworkController.instance.GetTradeList(Response_GetTradeList, null);
    }
    // 영웅 트레이드 리스트 요청 리스폰스
    void Response_GetTradeList(TradeList data)
    {
        // Heroes already in HeroDic that appear in any trade are marked isTrading and passed back
        // to AddHero; ids that are not held locally are skipped. The trade list itself is then
        // replaced with the server's.
        if (data.response.result == 0)
        {
            foreach (Trade trade in data.trades)
            {
                foreach (int trade_heroid in trade.trade)
                {
                    TheLogData.Hero data_hero = GetHeroData(trade_heroid);
                    if (data_hero != null)
                    {
                        data_hero.isTrading = true;
                        Data_HeroList.AddHero(data_hero);
                    }
                }
            }
            Data_Trade.SetTradeData(data.trades);
        }
    }
    // 영웅 트레이드 결과 요청
    public void Request_TradeResult(int id, bool bloading = true)
    {
        LogNetworkController.instance.TradeResult(id, Response_TradeResult, bloading);
    }
    // 영웅 트레이드 결과 요청 리스폰스
    public void Response_TradeResult(Int32Value data)
    {
        if (data.response.result == 0)
        {
            RefreshTradeResult(data.value);
        }
    }

    public void RefreshTradeResult(int tradeid)
    {
        // An unknown trade id returns with no change. Otherwise the heroes sent away are removed,
        // the resulting hero is fetched, and the trade entry is dropped.
        TheLogData.Client_Trade trade = Data_Trade.GetTradeData(tradeid);
        if (trade == null)
            return;

        // 트레이드에 보낸 애들을 영웅 리스트에서 지워준다
        foreach (int heroid in trade.heroidlist)
        {
            Data_HeroList.RemoveHero(heroid);
        }

        // 새로 얻어온 영웅의 데이타를 영웅 리스트에 넣어준다
        System.Collections.Generic.List<int> ls_int = new System.Collections.Generic.List<int>();
        ls_int.Add(trade.resultHeroID);
        // Reply goes to Response_GetHero, so the new hero appears in Data_HeroList only after that
        // reply comes in.
        LogNetworkController.instance.GetHero(ls_int, Response_GetHero, null, true);
        Singleton<SystemTimelineMessenger>.instance.Request_GenerateTradeEvent(trade.resultHeroID);
        Singleton<SoundPool>.instance.PlayAudio(Singleton<SoundPool>.instance.snd_hero_trade);

        // 영웅 트레이드 리스트에서의 유저데이타는 서버에서 이미 지웠다.
        // 그러므로 나도 영웅 트레이드 리스트에서 지워준다
        Data_Trade.RemoveTradeID(tradeid);
    }

    public void Request_GetShip(int ship_uid, bool bLoading = true)
    {
        // Reply goes to Response_GetShip, which adds ships and never replaces the whole list.
        LogNetworkController.instance.GetShip(ship_uid, Response_GetShip, bLoading);
    }

    void Response_GetShip(UserShipList data)
    {
        if (data.response.result == 0)
        {
            foreach (UserShip ship in data.ships)
            {
                Data_Ship.AddShip(ship);
            }
        }
    }

    // 전함 리스트 요청
    public void Request_GetShipList(bool bLoading = true)
    {
        LogNetworkController.instance.GetShipList(Response_GetShipList, bLoading);
    }
    // 전함 리스트 요청 리스폰스
    void Response_GetShipList(UserShipList data)
    {
        // The ship list is replaced, then AnimatedShipBrowser.Browse is called, which expects a
        // browser to be in the scene.
        if (data.response.result == 0)
        {
            Data_Ship.SetShips(data.ships);
            GameObject.FindObjectOfType<AnimatedShipBrowser>().Browse();
        }
    }

    // 전함제조 리스트 요청 - 인스턴스 단위로 측정할 수 없는 이슈로 인해 게임 오브젝트를 저장함
    public void Reqeust_GetBuildShipList(GameObject notifyobj = null)
    {
        // A null argument leaves any earlier target in place rather than clearing it.
        if (notifyobj != null)
        {
            notifyGetShipBuildList = notifyobj;
        }

        LogNetworkController.instance.GetBuildShipList(Response_GetBuildShipList);
    }
    // 전함제조 리스트 요청 리스폰스
    void Response_GetBuildShipList(BuildList data)
    {
        if (data.response.result == 0)
        {
            Data_ShipBuild.SetDatas(data.builds);
        }

        // The target is told whether the reply succeeded or not, and gets itself as the message
        // argument.
        if (notifyGetShipBuildList != null)
        {
            notifyGetShipBuildList.SendMessage("OnSetShipBuildList", notifyGetShipBuildList, SendMessageOptions.DontRequireReceiver);
            notifyGetShipBuildList = null;
        }
    }
    // 전함 생성 결과 요청
    public void Request_BuildShipResult(int build_uid, bool bloading = true)
    {
        LogNetworkController.instance.BuildShipResult(build_uid, Response_BuildShipResult, bloading);
    }
    // 전함 생성 결과 요청 리스폰스
    public void Response_BuildShipResult(Int32Value data)
    {
        if (data.response.result == 0)
        {
            RefreshBuildShipResult(data.value);
        }
    }

    public void RefreshBuildShipResult(int id)
    {
        // The build is looked up by its uid, the finished ship is fetched by resultid, and the
        // entry is removed by dataid, so the three ids are used for different things.
        TheLogData.ShipBuild build = Data_ShipBuild.GetShipBuildUID(id);
        if (build == null)
            return;

        // 새로운 전함 요청을 서버에 한다
        Request_GetShip(build.resultid);
        Singleton<SystemTimelineMessenger>.instance.Request_GenerateShipbuildEvent(build.resultid);
        Singleton<SoundPool>.instance.PlayAudio(Singleton<SoundPool>.instance.snd_ship_build_result);
        // 제조 리스트에서의 유저데이타는 서버에서 이미 지웠다.
        // 그러므로 나도 리스트에서 지워준다
        Data_ShipBuild.RemoveData(build.dataid);
    }

    // 단일대상 팀  요청
    public void Request_GetTeam(int id, GameObject notifyTarget = null)
    {
        // Net effect is a plain assignment: a null target clears any earlier one.
        notifyGetTeam = null;
        if (notifyTarget != null)
        {
            notifyGetTeam = notifyTarget;
        }

        System.Collections.Generic.List<int> ids = new System.Collections.Generic.List<int>();
        ids.Add(id);
        LogNetworkController.instance.GetTeam(ids, Response_GetTeam);
    }
    // 단일대상 팀 리스트 요청 리스폰스
    public void Response_GetTeam(UserTeamList data)
    {
        if (data.response.result == 0)
        {
            foreach (UserTeam team in data.teams)
            {
                AddTeamData(team);
            }

            if (notifyGetTeam != null)
            {
                notifyGetTeam.SendMessage("NotifyGetTeam", SendMessageOptions.DontRequireReceiver);
                notifyGetTeam = null;
            }
        }
    }

    // 팀 편성 리스트 요청
    public void Request_GetTeam(System.Collections.Generic.List<int> idlist)
    {
        // A single id uses Response_GetTeam, which also tells whatever target Request_GetTeam(int,
        // ...) stored. Longer lists use Response_GetTeam_v2, which tells no one.
        if (idlist.Count == 1)
        {
            LogNetworkController.instance.GetTeam(idlist, Response_GetTeam);
        }
        else
        {
            LogNetworkController.instance.GetTeam(idlist, Response_GetTeam_v2);
        }
    }
    
    // 팀 편성 리스트 요청 리스폰스(알림창 띄우지 않음)
    public void Response_GetTeam_v2(UserTeamList data)
    {
        if (data.response.result == 0)
        {
            foreach (UserTeam team in data.teams)
            {
                AddTeamData(team);
            }
        }
    }
    // 팀 편성 리스트 요청
    public void Request_GetTeamList(bool bLoading = true)
    {
        LogNetworkController.instance.GetTeamList(Response_GetTeamList, bLoading);
    }
    // 팀 편성 리스트 요청 리스폰스
    public void Response_GetTeamList(UserTeamList data)
    {
        if (data.response.result == 0)
        {
            // Each team is added through AddTeamData; this method clears nothing first, so local
            // teams missing from the reply are left as they were.
            foreach (UserTeam team in data.teams)
            {
                AddTeamData(team);
            }
        }
    }

    private void AddTeamData(UserTeam data)
    {
        // Server team types 1..4 are HeroTeam_Type 0..3, as in Team's constructor.
        switch (data.type - 1)
        {
            // A server type outside 1 to 4 matches no case and the team is dropped.
            case (int)TheLogData.HeroTeam_Type.Type_Battle:
                Data_TeamBattle.AddTeam(data);
                break;
            case (int)TheLogData.HeroTeam_Type.Type_Trade:
                Data_TeamTrade.AddTeam(data);
                break;
            case (int)TheLogData.HeroTeam_Type.Type_Explore:
            case (int)TheLogData.HeroTeam_Type.Type_Secretmission:
                Data_TeamExplore.AddTeam(data);
                break;
        }
    }

    // 상품리스트 요청
    public void Request_PurchaseItemList()
    {
        LogNetworkController.instance.GetPurchaseList(Response_PurchaseItemList);
    }

    private void Response_PurchaseItemList(PurchaseItemList data)
    {
        if (data.response.result == 0)
        {
            // The purchase info is stored first, so an open NewShop_ItemList refreshes its bonus
            // display from the new data.
            Data_PurchaseInfo.SetInfoData(data);

            var newShop = GameObject.FindObjectOfType<NewShop_ItemList>();
            if(newShop != null)
                newShop.BonusInfoUpdate();
        }
    }
}
