// The gate adventure's panel in the main scene: the adventure mode, its labels and its item
// buttons (the Lucky Dice and the Guard Charm, whose clicks the prefab wires) on a panel that is
// hidden until an adventure begins.
using UnityEngine.Standin;

namespace Start
{
    public static partial class Scenes
    {
        static partial void GateAdventure(SceneDefinition main)
        {
            main.Add(typeof(AdventureMode))
                .Under(typeof(AdventureMode), "panel", "taBg", "lbl_herocount", "lbl_dicecount", "lbl_gold", "lbl_item", "advItems0", "advItems1")
                .Set("AdventureMode/panel", typeof(UIPanel), "alpha", 0f)
                .Array(typeof(AdventureMode), "advItems", 2)
                .Set("AdventureMode/panel/advItems0", typeof(AdventureItem), "itemID", 201)
                .Set("AdventureMode/panel/advItems1", typeof(AdventureItem), "itemID", 205)
                .OnClick(typeof(AdventureItem), "uibutton", typeof(AdventureItem), "OnBtnClick");
        }
    }
}
