// The treasure tab: the season view with a slot and an entry for each artifact of a season, and
// the detail popup of the artifact picked, which bids on it.
using UnityEngine.Standin;

namespace Start
{
    public static partial class Scenes
    {
        static partial void Treasure(SceneDefinition main)
        {
            main.Add(typeof(TreasureSelectView))
                .Array(typeof(TreasureSeasonView), "seasonTreasureList", 6)
                .Array(typeof(TreasureSeasonView), "treasureItemList", 6);
            for (int i = 0; i < 6; i++)
                main.Set("TreasureManager/seasonView/treasureItemList" + i, typeof(TreasureItem), "index", i);
        }
    }
}
