// The scenes of the build, by build index, as the engine's build settings list them. A scene
// file is not written: each scene is the list of the project's own objects that live in it (the
// ones the code finds with FindObjectOfType, reaches through its static instance or through a
// field several objects share), and what the engine's wiring cannot guess: the objects a field
// links by path, the prefabs' components, the length of a field's array.
using UnityEngine.Standin;

namespace Start
{
    public static partial class Scenes
    {
        /// <summary>
        /// Each scene is built in full before Scene.Register receives it. The four build indexes in
        /// use are distinct: 0 and 1 are registered here, and 2 and 3 are registered inside
        /// Prototypes.
        /// </summary>
        public static void Register()
        {
            // The loading scene is index 0. It holds only three objects, and the scene that
            // follows it as index 1 repeats two of them, PopUpDialogue and SoundPool.
            Scene.Register(0, Loading());
            // MainScene returns only after all of its sections, from BattleDungeon to Tutorial,
            // have added to the same definition, so index 1 is registered with everything the main
            // screens need.
            Scene.Register(1, MainScene());
            // Prototypes takes no definition and returns nothing, because it builds both of its
            // scenes and calls Scene.Register for indexes 2 and 3 itself.
            Prototypes();
        }

        // 0: the loading scene
        static SceneDefinition Loading()
        {
            // As in every scene here, SoundPool is paired with an AudioSource through With. The
            // main scene and both prototype scenes repeat the same pairing.
            return new SceneDefinition()
                .Add(typeof(DataLoadScene))
                .Add(typeof(PopUpDialogue))
                .Add(typeof(SoundPool))
                .With(typeof(SoundPool), typeof(UnityEngine.AudioSource));
        }

        // 1: the main scene: the login panel and the game's screens
        static SceneDefinition MainScene()
        {
            // The paths used below follow a pattern. An object added for a type is reached by the
            // type's name, as "PopUpWebView" or "TimeLineManager". Array(type, field, n) gives
            // children field0 to field(n-1), as the Refs to "HeroManager/topMenuButtons0" show.
            // After Under moves a child, its path gains the parent's name, so servertoggles0
            // becomes "Popup_ServerSelect/serverobj/servertoggles0".
            SceneDefinition main = new SceneDefinition()
                .Add(typeof(GameProc))
                .Add(typeof(AccountManager))
                .Add(typeof(LogNetworkController))
                .Add(typeof(PopUpDialogue))
                .Add(typeof(LoadingPanel))
                .Add(typeof(SoundPool))
                .Add(typeof(Popup_ServerSelect))
                .Add(typeof(PopupWebImageViewer))
                .Add(typeof(SideMenuManager))
                .Add(typeof(CheckTime))
                .Add(typeof(GestureSlide))
                // a swipe turns the tab's page: the rows of the tabs' top-menu buttons
                .Refs(typeof(GestureSlide), "heroBtns", "HeroManager/topMenuButtons0", "HeroManager/topMenuButtons1", "HeroManager/topMenuButtons2")
                .Refs(typeof(GestureSlide), "teamBtns", "TeamManager/topMenuButtons0", "TeamManager/topMenuButtons1", "TeamManager/topMenuButtons2")
                .Refs(typeof(GestureSlide), "shopBtns", "ShopManager/topMenuButtons0", "ShopManager/topMenuButtons1", "ShopManager/topMenuButtons2")
                .Add(typeof(FloatingActionButton))
                .Add(typeof(TutorialManager))
                .Add(typeof(TimeLine_Notify))
                .Add(typeof(ObjectPoolManager))
                .Add(typeof(QualalinGraphics))
                .Add(typeof(PermissionController))
                .Add(typeof(TimeLineManager))
                .Add(typeof(HeroManager))
                .Add(typeof(TeamManager))
                .Add(typeof(ShopManager))
                .Add(typeof(TreasureManager))
                .Add(typeof(Tab_Arena))
                // the rewarded videos' mediation and the tester missions, which no screen holds
                .Add(typeof(Log_AD_Mediation))
                .Add(typeof(MobiFGT))
                .Add(typeof(HeroSelectView))
                .Add(typeof(HeroFireList))
                .Add(typeof(RecruitSelectView))
                .Add(typeof(TradeSelectView))
                .Add(typeof(PopUpTraining))
                .Add(typeof(PopUpLevelUp))
                .Add(typeof(PopUpSkillChange))
                .Add(typeof(PopUp_HeroOptionChange))
                .Add(typeof(PopUpTeamDetail))
                .Add(typeof(SideMenuDock))
                .Add(typeof(Popup_Mail))
                .Add(typeof(PopUpSettings))
                .Add(typeof(PopUp_Account))
                .Add(typeof(PopUp_LanguageSelect))
                .Add(typeof(PopUpWebView))
                .Add(typeof(PopUpWebViewCommon))
                .Add(typeof(PopUpWorldTimelineSender))
                .Add(typeof(PopUpCustomMessanger))
                .Add(typeof(WordFiltering))
                // the language picker: a toggle for each language the game has
                .Array(typeof(PopUp_LanguageSelect), "toggles", 2)
                .Set("PopUp_LanguageSelect/toggles0", typeof(Language_ToggleButton), "language", UnityEngine.SystemLanguage.English)
                .Set("PopUp_LanguageSelect/toggles1", typeof(Language_ToggleButton), "language", UnityEngine.SystemLanguage.Korean)
                // the notice viewer and the web views start hidden
                .Set("PopupWebImageViewer/myPanel", typeof(UIPanel), "alpha", 0f)
                .Set("PopUpWebView", typeof(PopUpWebView), "url", "https://game-data.example/notice/news")
                .Prefab(typeof(PopUpWebView), "WebViewObj", typeof(WebViewObject))
                .Prefab(typeof(PopUpWebViewCommon), "WebViewObj", typeof(WebViewObject))
                .With(typeof(SoundPool), typeof(UnityEngine.AudioSource))
                .With(typeof(HeroSelectView), typeof(UISprite))
                .With(typeof(RecruitSelectView), typeof(UISprite))
                .With(typeof(TradeSelectView), typeof(UISprite))
                .With(typeof(PopUpTeamDetail), typeof(UIPanel), typeof(TweenPosition), typeof(TweenAlpha))
                .With(typeof(PopUpSingUp), typeof(UnityEngine.Animator))
                .With(typeof(RecruitItem), typeof(UIButton))
                .With(typeof(SkillIcon), typeof(UISprite), typeof(UIButton))
                .With(typeof(TLContent_Item), typeof(UIWidget))
                .With(typeof(TimeLine_ContentItem), typeof(UIWidget))
                .With(typeof(TeamItem), typeof(UIButton))
                .OnClick(typeof(TeamItem), "btnFunction", typeof(TeamItem), "OnClickFunction")
                .With(typeof(TeamMyHeroSlot), typeof(UIButton))
                .With(typeof(TreasureBox), typeof(UIWidget), typeof(UnityEngine.Animator), typeof(UnityEngine.AudioSource))
                .With(typeof(UserArtifactViewer), typeof(UIScrollView))
                .With(typeof(UserItemViewer), typeof(UIScrollView))
                .With(typeof(Language_ToggleButton), typeof(UIToggle))
                .With(typeof(ServerSelectToggle), typeof(UIToggle))
                .Refs(typeof(GameProc), "tabManagers", "TimeLineManager", "HeroManager", "TeamManager", "ShopManager", "TreasureManager", "Tab_Arena")
                .Array(typeof(GameProc), "bottomMenuButtons", 6, typeof(UIToggle))
                .Array(typeof(EnhanceFaceEffect), "objs", 3)
                .With(typeof(HeroItem), typeof(UIButton))
                .OnClick(typeof(HeroItem), null, typeof(HeroItem), "OnClickButton")
                // the hero tab: its three pages (adventurers, recruiting, upgrade) and their lists
                .Array(typeof(HeroManager), "topMenuButtons", 3, typeof(UIToggle))
                .Refs(typeof(HeroManager), "topMenuToggle", "HeroManager/topMenuButtons0", "HeroManager/topMenuButtons1", "HeroManager/topMenuButtons2")
                .Array(typeof(HeroManager), "svList", 3)
                .Inactive("HeroManager/svList1")
                .Inactive("HeroManager/svList2")
                .Refs(typeof(HeroManager), "selectViewList", "HeroSelectView", "RecruitSelectView", "TradeSelectView")
                .Refs(typeof(HeroManager), "popupList", "HeroSelectView", "RecruitSelectView", "TradeSelectView", "HeroFireList")
                .Set("HeroManager/svList2/ui_herolist_upgrade", typeof(UI_HeroList), "ItemType", HeroItemType.Upgrade)
                .Under(typeof(HeroManager), "svList0", "ui_herolist_hero")
                .Under(typeof(HeroManager), "svList2", "ui_herolist_upgrade")
                .Refs(typeof(HeroSelectView), "heroList", "HeroManager/svList0/ui_herolist_hero")
                .Refs(typeof(HeroFireList), "ui_heroList", "HeroManager/svList0/ui_herolist_hero")
                .Refs(typeof(TradeSelectView), "ui_hero_list", "HeroManager/svList2/ui_herolist_upgrade")
                .Set("PopUpTeamDetail/ui_hero_list", typeof(UI_HeroList), "ItemType", HeroItemType.Team)
                // the team tab: a list of each kind of team, with the slots a team takes
                .Array(typeof(TeamManager), "themeBackgrounds", 3)
                .Array(typeof(TeamManager), "topMenuButtons", 3, typeof(UIToggle))
                .Refs(typeof(TeamManager), "topMenuToggle", "TeamManager/topMenuButtons0", "TeamManager/topMenuButtons1", "TeamManager/topMenuButtons2")
                .Child("TeamManager/list_battle", typeof(UI_TeamList))
                .Child("TeamManager/list_trade", typeof(UI_TeamList))
                .Child("TeamManager/list_explore", typeof(UI_TeamList))
                .Set("TeamManager/list_battle", typeof(UI_TeamList), "teamType", TheLogData.HeroTeam_Type.Type_Battle)
                .Set("TeamManager/list_trade", typeof(UI_TeamList), "teamType", TheLogData.HeroTeam_Type.Type_Trade)
                .Set("TeamManager/list_explore", typeof(UI_TeamList), "teamType", TheLogData.HeroTeam_Type.Type_Explore)
                .Refs(typeof(TeamManager), "tabsContents", "TeamManager/list_battle", "TeamManager/list_trade", "TeamManager/list_explore")
                .Under(typeof(TeamItem), "objStateWait", "lblStateWait")
                .Part(typeof(TeamItem), "Locked Group/Label", typeof(UILabel))
                .Part(typeof(TeamItem), "Unlocked Group")
                .Under(typeof(TeamItem), "Unlocked Group", "btnFunction")
                .Under(typeof(TeamItem), "btnFunction", "sprBtnFunction", "lblFunction")
                .Part(typeof(TeamMyHeroSlot), "Sprite_Slot", typeof(UISprite))
                .Part(typeof(TeamMyHeroSlot), "Sprite_Checkmark")
                .Add(typeof(AnimatedShipBrowser))
                .Under(typeof(SideMenuManager), "sideMenu", "btn_close")
                .Array(typeof(AnimatedShipBrowser), "shipList", 3)
                // a hero's slots and marks
                .Array(typeof(HeroItem), "icon_skills", 2)
                .Array(typeof(HeroItem), "icon_options", 3)
                .Array(typeof(HeroSelectView), "skillIcons", 2)
                .Array(typeof(HeroSelectView), "optionIcons", 3)
                .Array(typeof(PopUpTraining), "skillIcon", 2)
                .Array(typeof(TierMark), "tiersprs", 5)
                .Array(typeof(TeamItem), "heroProfile", 3)
                .Array(typeof(TeamItem), "heroTierEdge", 3)
                .Array(typeof(PopUpTeamDetail), "hero_Profiles", 3)
                .Array(typeof(PopUpTeamDetail), "hero_TierEdges", 3)
                .Array(typeof(PopUpTeamDetail), "skillIcons", 3)
                .Array(typeof(TradeSelectView), "hsp", 3)
                .Array(typeof(TradeSelectView), "te", 3)
                .Array(typeof(TradeSelectView), "progress_tierrates", 5)
                // the dungeons: the manager with a screen of each kind, the skill buttons and the
                // bard's wheel
                .Add(typeof(AdventureManager))
                .Child("AdventureManager/battle", typeof(AdventureBattle))
                .Child("AdventureManager/trade", typeof(AdventureTrade))
                .Child("AdventureManager/explore", typeof(AdventureExplore))
                .Refs(typeof(AdventureManager), "advGames", "AdventureManager/battle", "AdventureManager/trade", "AdventureManager/explore")
                .Array(typeof(AdventureSkillController), "skillBtnList", 3)
                .With(typeof(AdventureSkillController), typeof(UIPanel), typeof(TweenAlpha))
                .Refs(typeof(AdventureSkillController), "ta", "AdventureManager/advSkillController")
                .Set("AdventureManager/advSkillController", typeof(UIPanel), "alpha", 0f)
                .Add(typeof(Bigwheel))
                .With(typeof(Bigwheel), typeof(UIPanel))
                .Refs(typeof(Bigwheel), "panel", "Bigwheel")
                .Set("Bigwheel", typeof(UIPanel), "alpha", 0f)
                .Array(typeof(Bigwheel), "rewardItems", 6)
                .Array(typeof(Bigwheel), "obj_bgs", 2)
                // the timeline tab: its local, world and hot issue pages (the last two start hidden),
                // the rows' parts and the buttons the rows' prefabs wire
                .Under(typeof(TimeLineManager), "TimeLine_Local", "TLLM_Local")
                .Child("TimeLineManager/TimeLine_World", typeof(TimeLine_World))
                .Refs(typeof(TimeLineManager), "TimeLine_World", "TimeLineManager/TimeLine_World")
                .Inactive("TimeLineManager/TimeLine_World")
                .Inactive("TimeLineManager/TimeLine_HotIssue")
                .With(typeof(TimelineObject), typeof(UIWidget))
                .Prefab(typeof(TLObj_SelectBtns), "btnprefab", typeof(UIButton), typeof(UILabel))
                .OnClick(typeof(TLObj_Etc), "btn_share", typeof(TLContent_Item), "Upload_WorldTimeline")
                .OnClick(typeof(TLObj_Etc), "btn_facebook", typeof(TLContent_Item), "ShareToFacebook")
                .OnClick(typeof(TLObj_Etc), "btn_twitter", typeof(TLContent_Item), "ShareToTwitter")
                .OnClick(typeof(TLObj_Etc), "btn_instagram", typeof(TLContent_Item), "ShareToInstagram")
                .OnClick(typeof(TLObj_Etc), "btn_like", typeof(TLContent_Item), "OnClickLike")
                .OnClick(typeof(TLObj_Etc), "btn_attack", typeof(TLContent_Item), "OnClickAttack")
                .OnClick(typeof(TimeLine_WorldContentItem), "btn_like", typeof(TimeLine_WorldContentItem), "OnClickLike")
                .OnClick(typeof(TimeLine_WorldContentItem), "btn_attack", typeof(TimeLine_WorldContentItem), "OnClickAttack")
                // the login screen: sign-in and sign-up fields inside the login group
                .Under(typeof(AccountManager), "login_group", "input_signin_id", "input_signin_password", "input_signup_Id", "input_signup_password", "input_signup_password_confirm", "googleSigninGroup", "facebookSigninGroup", "guestSigninGroup", "gamecenterSigninGroup", "Editor_Obj")
                // the server picker: a toggle for each server, and the chosen server's description
                .Array(typeof(Popup_ServerSelect), "servertoggles", 4)
                .Under(typeof(Popup_ServerSelect), "serverobj", "servertoggles")
                .Child("Popup_ServerSelect/serverobj/ServerSelectInfoDesc", typeof(ServerSelectInfoDesc))
                .Inactive("Popup_ServerSelect/serverobj")
                .Inactive("Popup_ServerSelect/testserverobj")
                .Set("Popup_ServerSelect/serverobj/servertoggles0", typeof(ServerSelectToggle), "server", ClientInfo.SERVER.Global)
                .Set("Popup_ServerSelect/serverobj/servertoggles1", typeof(ServerSelectToggle), "server", ClientInfo.SERVER.Korea)
                .Set("Popup_ServerSelect/serverobj/servertoggles2", typeof(ServerSelectToggle), "server", ClientInfo.SERVER.Test_Internal)
                .Set("Popup_ServerSelect/serverobj/servertoggles3", typeof(ServerSelectToggle), "server", ClientInfo.SERVER.Test_External);
            // the toggles of a row are checked one at a time
            Group(main, 1, "GameProc/bottomMenuButtons", 6);
            // Each row of toggles gets its own group number: 1 to 5 in this method and 29 for the
            // shop's pages. Rows therefore never share a group. For example,
            // HeroManager/topMenuButtons0, 1 and 2 all get group 2.
            Group(main, 2, "HeroManager/topMenuButtons", 3);
            // The team tab's three page buttons get group 3. These are the same three paths that
            // TeamManager's topMenuToggle and GestureSlide's teamBtns name in the chain above.
            Group(main, 3, "TeamManager/topMenuButtons", 3);
            // Only two language toggles exist, English and Korean, so the count passed here
            // matches the Array length of 2 given to PopUp_LanguageSelect's toggles.
            Group(main, 4, "PopUp_LanguageSelect/toggles", 2);
            // The path includes serverobj because Under moved servertoggles into it above. It is
            // the same prefix the four Set calls for Global, Korea and the two test servers use.
            Group(main, 5, "Popup_ServerSelect/serverobj/servertoggles", 4);
            // The sections run after the chain, where the objects they build on are already named.
            // For example, TradeDungeon writes under AdventureManager/trade, which the chain gave
            // an AdventureTrade child.
            BattleDungeon(main);
            TradeDungeon(main);
            ExplorationDungeon(main);
            GateAdventure(main);
            HeroRoster(main);
            HeroTraining(main);
            // Recruiting adds seven recruit items, with IDs 0 to 4, 8 and 9, under
            // HeroManager/svList1. The chain marked that page inactive, and it gave RecruitItem
            // its UIButton.
            Recruiting(main);
            HeroTrading(main);
            Ships(main);
            Inventory(main);
            // Shop creates ShopManager's topMenuButtons0 to 2 and checks them with group 29.
            // GestureSlide's shopBtns above already refer to those three paths.
            Shop(main);
            // Treasure gives TreasureItem an index of 0 to 5 at
            // TreasureManager/seasonView/treasureItemList0 to 5. These match the length of 6 it
            // sets for both of TreasureSeasonView's arrays.
            Treasure(main);
            Mail(main);
            PlayerInfo(main);
            ArenaLobby(main);
            ArenaBattle(main);
            // Tutorial's Part and Set write under TutorialManager, which the chain added. Its
            // checkStep of 1 goes on the TutorialChecker that Part places beside lbl_SubText's
            // UILabel.
            Tutorial(main);
            // Each of the three team lists made above with Child gets five TeamItem slots, which
            // is fifteen in all. For example, i = 0 for list_battle gives
            // "TeamManager/list_battle/parentLockTable/slot0".
            foreach (string list in new[] { "list_battle", "list_trade", "list_explore" })
            {
                // The bound of 5 is the number of slots each list gets. The TeamItem declarations
                // in the chain, such as heroProfile, heroTierEdge and btnFunction, name the type
                // rather than one of these paths.
                for (int i = 0; i < 5; i++)
                    main.Child("TeamManager/" + list + "/parentLockTable/slot" + i, typeof(TeamItem));
            }
            // The definition is returned only after every section and the team slots have been
            // added, so Register never receives a partly built main scene.
            return main;
        }

        // what each dungeon's screen holds, in the file of that dungeon
        static partial void BattleDungeon(SceneDefinition main);
        /// <summary>
        /// TradeDungeon gives AdventureTrade ten cards, bars and stars. It also wires btn_accept,
        /// btn_haggle and btn_reject to OnClick_Accept, OnClick_Haggle and OnClick_Reject.
        /// </summary>
        static partial void TradeDungeon(SceneDefinition main);
        /// <summary>
        /// Like every section declared here, this is a partial method. It returns void and carries
        /// no access modifier, so it stays private to Scenes, and its body is written in another
        /// part of the class.
        /// </summary>
        static partial void ExplorationDungeon(SceneDefinition main);
        /// <summary>
        /// Each section receives the main scene's definition and adds to it directly. It returns
        /// nothing, so whatever it sets is already in main when MainScene returns.
        /// </summary>
        static partial void GateAdventure(SceneDefinition main);
        // and what the hero tab's parts hold, in their files
        static partial void HeroRoster(SceneDefinition main);
        /// <summary>
        /// HeroTraining is called between HeroRoster and Recruiting. The order of calls in
        /// MainScene is the only order these sections run in.
        /// </summary>
        static partial void HeroTraining(SceneDefinition main);
        /// <summary>
        /// Recruiting works with RecruitSelectView, which the chain added and gave a UISprite. It
        /// adds the tier bars pb_prob and lbl_prob, five of each, and the wait and skip rows.
        /// </summary>
        static partial void Recruiting(SceneDefinition main);
        /// <summary>
        /// HeroTrading is called right after Recruiting. TradeSelectView, which the hero tab's
        /// selectViewList and popupList refer to, is set up in the chain above.
        /// </summary>
        static partial void HeroTrading(SceneDefinition main);
        // and the dock's
        static partial void Ships(SceneDefinition main);
        // the inventory's, the shop's, the treasure auction's, the mailbox's and the player info's
        static partial void Inventory(SceneDefinition main);
        /// <summary>
        /// Shop hides svList1 and svList2, leaving the exchange page shown. It fills the two
        /// package blocks, 900 with three item viewers and 904 with seven.
        /// </summary>
        static partial void Shop(SceneDefinition main);
        /// <summary>
        /// Treasure adds TreasureSelectView. It also sizes both TreasureSeasonView arrays to six,
        /// one entry for each index from 0 to 5.
        /// </summary>
        static partial void Treasure(SceneDefinition main);
        /// <summary>
        /// Mail receives the same definition as the others. Popup_Mail itself is added in
        /// MainScene's chain, not by this section.
        /// </summary>
        static partial void Mail(SceneDefinition main);
        /// <summary>
        /// PlayerInfo is called after Mail and before the arena's sections, in the order given in
        /// MainScene.
        /// </summary>
        static partial void PlayerInfo(SceneDefinition main);
        // the arena's lobby, season reward and ranking; its battles and replays
        static partial void ArenaLobby(SceneDefinition main);
        /// <summary>
        /// ArenaBattle runs after ArenaLobby. Tab_Arena is added in the chain, and it is the last
        /// entry in GameProc's tabManagers.
        /// </summary>
        static partial void ArenaBattle(SceneDefinition main);
        // the tutorial and prologue's; and the prototype tools' own scenes, by their build indexes
        static partial void Tutorial(SceneDefinition main);
        /// <summary>
        /// Unlike the other sections, this method takes no definition. It makes the battle and
        /// trade prototype scenes as new definitions and registers them under indexes 2 and 3.
        /// </summary>
        static partial void Prototypes();

        /// <summary>
        /// Group writes the same number to UIToggle's group field on count sibling paths, path+"0"
        /// to path+(count-1). For example, Group(main, 5, ".../servertoggles", 4) touches
        /// servertoggles0 to 3. The path must end before the index, and a count of zero sets
        /// nothing.
        /// </summary>
        static void Group(SceneDefinition scene, int group, string path, int count)
        {
            // The loop starts at 0 because Array numbers its children from 0. A count above the
            // array's length would name paths that Array never made.
            for (int i = 0; i < count; i++)
                scene.Set(path + i, typeof(UIToggle), "group", group);
        }
    }
}
