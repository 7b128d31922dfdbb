// The hero roster's part of the main scene: the skill's detail popup, the overview of a hero's
// skills and options, the fire list's portrait slots, the hero slot extension, and what the hero
// row's prefab and the detail view show (the tier stars, the lock, the grades that open the
// options).
using UnityEngine.Standin;

namespace Start
{
    public static partial class Scenes
    {
        // the hero list's row, which the rows are cloned from
        const string RosterRow = "HeroManager/svList0/ui_herolist_hero/itemPrefab";

        static partial void HeroRoster(SceneDefinition main)
        {
            main.Add(typeof(PopUpSkill))
                .Add(typeof(Popup_HeroMaxExtend))
                .Under(typeof(Popup_HeroMaxExtend), "spr_main", "lbl_desc")
                .Set("Popup_HeroMaxExtend/spr_main", typeof(UISprite), "alpha", 0f)
                .Prefab(typeof(HeroSelectView), "skilloptioninfoprefab", typeof(Popup_HeroSkillOptionInfo))
                .Prefab(typeof(HeroItem), "skilloptioninfo_prefab", typeof(Popup_HeroSkillOptionInfo))
                .Array(typeof(Popup_HeroSkillOptionInfo), "skillobjs", 2)
                .Array(typeof(Popup_HeroSkillOptionInfo), "optionobjs", 3)
                // eleven portraits; from the twelfth hero on a dot stands for the rest
                .Array(typeof(HeroFireList), "itemList", 11)
                // the list's row is a prefab, out of sight; its clones are the rows
                .Set(RosterRow, typeof(UnityEngine.Transform), "localScale", UnityEngine.Vector3.zero)
                .Set(RosterRow + "/sprLock", typeof(UISprite), "spriteName", "icon_lock");
            foreach (string hero in new[] { RosterRow, "HeroSelectView" })
            {
                for (int i = 0; i < 5; i++)
                    main.Set(hero + "/tierMark/tiersprs" + i, typeof(UISprite), "spriteName", "icon_tier");
            }
            foreach (string options in new[] { RosterRow + "/icon_options", "HeroSelectView/optionIcons" })
            {
                main.Set(options + "1", typeof(HeroOptionIcon), "slotgrade", 60);
                main.Set(options + "2", typeof(HeroOptionIcon), "slotgrade", 99);
            }
        }
    }
}
