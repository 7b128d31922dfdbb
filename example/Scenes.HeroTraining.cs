// The hero training popup: its backdrop, its training, tier-up and skill buttons, the tier-up
// block that a tier 5 hero's option change block replaces; the training count's buttons; the
// option change popup's three slots, opening at grade 30, 60 and 99.
using UnityEngine.Standin;

namespace Start
{
    public static partial class Scenes
    {
        static partial void HeroTraining(SceneDefinition main)
        {
            main.With(typeof(PopUpTraining), typeof(UITexture))
                .Under(typeof(PopUpTraining), "obj_tierup", "sprTierUpgradeIcon", "sprTierUpgradeIconMini", "lblTierUpItemCount", "lblTierUpgradeDesc", "btn_tierup")
                .OnClick(typeof(PopUpTraining), "btn_training", typeof(PopUpTraining), "Request_ExpUp")
                .OnClick(typeof(PopUpTraining), "btn_tierup", typeof(PopUpTraining), "Request_TierUp")
                .OnClick(typeof(PopUpTraining), "btn_skillup", typeof(PopUpTraining), "Request_SkillUp")
                .OnClick(typeof(PopUpLevelUp), "btnPlus", typeof(PopUpLevelUp), "OnClickPlus")
                .OnClick(typeof(PopUpLevelUp), "btnMinus", typeof(PopUpLevelUp), "OnClickMinus")
                .Array(typeof(PopUp_HeroOptionChange), "options", 3)
                .Array(typeof(PopUp_HeroOptionChange), "toggle_options", 3)
                .Set("PopUp_HeroOptionChange/options1", typeof(HeroOptionIcon), "slotgrade", 60)
                .Set("PopUp_HeroOptionChange/options2", typeof(HeroOptionIcon), "slotgrade", 99);
        }
    }
}
