// The dock: the side menu's list of ships with an entry's name and icon, the ship view's select
// and scrap buttons, and the material popup that a build's material slots open.
using UnityEngine.Standin;

namespace Start
{
    public static partial class Scenes
    {
        static partial void Ships(SceneDefinition main)
        {
            main.Add(typeof(PopUpMaterial))
                .Prefab(typeof(SideMenuDock), "itemPrefab", typeof(UIButton), typeof(UILabel), typeof(UISprite))
                .OnClick(typeof(ShipSelectView), "btn_Select", typeof(ShipSelectView), "OnClickSelectBtn")
                .OnClick(typeof(ShipSelectView), "btn_Remove", typeof(ShipSelectView), "OnClickRemoveBtn");
        }
    }
}
