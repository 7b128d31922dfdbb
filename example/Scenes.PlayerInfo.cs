// The player info: the side menu's page with the player's symbol and title, a tab of team totals
// and one of hero rows for each stat, and the artifact collection; the title list and the
// artifacts' bonuses, each a popup of its own.
using UnityEngine.Standin;

namespace Start
{
    public static partial class Scenes
    {
        static partial void PlayerInfo(SceneDefinition main)
        {
            main.Add(typeof(SideMenuMyInfo))
                .Array(typeof(SideMenuMyInfo), "btn_tabs", 4, typeof(UIToggle))
                .Array(typeof(SideMenuMyInfo), "views", 4)
                .Under(typeof(SideMenuMyInfo), "panel", "symbol", "lab_name", "lab_title", "artifactViewer", "btn_tabs", "views")
                .Set("SideMenuMyInfo/panel/views1", typeof(MyInfoItem_View), "type", SideMenuMyInfo.Tab.BATTLE)
                .Set("SideMenuMyInfo/panel/views2", typeof(MyInfoItem_View), "type", SideMenuMyInfo.Tab.TRADE)
                .Set("SideMenuMyInfo/panel/views3", typeof(MyInfoItem_View), "type", SideMenuMyInfo.Tab.EXPLORE)
                .Prefab(typeof(MyInfoItem_View), "statPrefab")
                .Prefab(typeof(MyInfoItem_View), "etcPrefab")
                // the totals of each kind of team, in the first tab
                .Child("SideMenuMyInfo/views0/battle", typeof(MyInfoItem_Etc))
                .Child("SideMenuMyInfo/views0/trade", typeof(MyInfoItem_Etc))
                .Child("SideMenuMyInfo/views0/explore", typeof(MyInfoItem_Etc))
                .Set("SideMenuMyInfo/panel/views0/trade", typeof(MyInfoItem_Etc), "statType", MyInfoItem_Etc.StatType.Trade)
                .Set("SideMenuMyInfo/panel/views0/explore", typeof(MyInfoItem_Etc), "statType", MyInfoItem_Etc.StatType.Explore)
                .Refs(typeof(MyInfoItem_View), "etcItemList", "SideMenuMyInfo/panel/views0/battle", "SideMenuMyInfo/panel/views0/trade", "SideMenuMyInfo/panel/views0/explore")
                .Prefab(typeof(UserArtifactViewer), "prefab")
                .Add(typeof(PopUpTitle))
                .Array(typeof(PopUpTitle), "itemList", 10)
                .Under(typeof(PopUpTitle), "panel", "itemList")
                .Set("PopUpTitle/panel", typeof(UIPanel), "alpha", 0f)
                .Add(typeof(PopUpAEDetail))
                .Under(typeof(PopUpAEDetail), "sprBg", "lab_bonusGold", "lab_bonusSpeed", "lab_bonusHonor", "lab_bonusMaxRp", "lab_bonusRpRecharge", "lab_bonusShopRefreshTime",
                    "lab_bonusSkillChangeCost", "lab_bonusRecruitTime", "lab_bonusTradeTime", "lab_bonusShipBuildTime", "lab_bonusShipRepairCost", "lab_bonusShipItemLdg", "lab_bonusShipGoldLdg")
                .Set("PopUpAEDetail/sprBg", typeof(UISprite), "alpha", 0f);
            Group(main, 35, "SideMenuMyInfo/panel/btn_tabs", 4);
        }
    }
}
