// The battle dungeon's screen: the monster icons with their death marks, the three reward cards
// (card n picks reward n) with their counts and auras in the reward panel, the roll button, and
// the effects the battle clones.
using UnityEngine.Standin;

namespace Start
{
    public static partial class Scenes
    {
        static partial void BattleDungeon(SceneDefinition main)
        {
            main.Array(typeof(AdventureBattle), "spr_icon_monsters", 4)
                .Array(typeof(AdventureBattle), "spr_deathmark_monsters", 4)
                .Array(typeof(AdventureBattle), "lab_reward_counts", 3)
                .Array(typeof(AdventureBattle), "tp_reward_selects", 3, typeof(UIButton))
                .OnClick(typeof(AdventureBattle), "tp_reward_selects", typeof(AdventureBattle), "OnClick_SelectReward", 1, 2, 3)
                .Array(typeof(AdventureBattle), "jackpot_auras", 3)
                .Under(typeof(AdventureBattle), "widget_reward", "lab_reward_name", "lab_reward_counts", "tp_reward_selects", "lab_reward_result", "jackpot_auras")
                .OnClick(typeof(AdventureBattle), "btn_roll", typeof(AdventureBattle), "OnClick_Battle_Roll")
                .Prefab(typeof(AdventureBattle), "fx_attack")
                .Prefab(typeof(AdventureBattle), "fx_drop")
                .Prefab(typeof(AdventureBattle), "fx_jackpot")
                .Prefab(typeof(AdventureBattle), "fx_critical")
                .Prefab(typeof(AdventureBattle), "fx_damageReflection")
                .Prefab(typeof(AdventureBattle), "fx_multiAttack")
                .Prefab(typeof(AdventureBattle_DropItem), "fx_drop");
        }
    }
}
