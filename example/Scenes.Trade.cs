// The trade dungeon's screen: the row of ten dealer cards with the result graph's bars and stars,
// the torches, the deal buttons wired to their choices, and the alert that tells a seizure.
using UnityEngine.Standin;

namespace Start
{
    public static partial class Scenes
    {
        static partial void TradeDungeon(SceneDefinition main)
        {
            // a card, a bar and a star for each of the ten dealers
            foreach (string field in new[] { "tp_dealers", "ts_dealers", "spr_dealers", "ts_graph", "ta_graph", "spr_graph", "spr_star" })
                main.Array(typeof(AdventureTrade), field, 10);
            main.Array(typeof(AdventureTrade_Torch), "torches", 3)
                // the seizure's alert, faded out once told
                .Child("AdventureManager/trade/lbl_DespoilAlert", typeof(UILabel), typeof(TweenAlpha))
                .Refs(typeof(AdventureTrade), "lbl_DespoilAlert", "AdventureManager/trade/lbl_DespoilAlert")
                .Set("AdventureManager/trade/lbl_DespoilAlert", typeof(TweenAlpha), "to", 0f)
                // each deal button pops in and folds away with its scale tween, and makes its choice
                .Under(typeof(AdventureTrade), "ts_accept", "btn_accept")
                .Under(typeof(AdventureTrade), "ts_haggle", "btn_haggle")
                .Under(typeof(AdventureTrade), "ts_reject", "btn_reject")
                .OnClick(typeof(AdventureTrade), "btn_accept", typeof(AdventureTrade), "OnClick_Accept")
                .OnClick(typeof(AdventureTrade), "btn_haggle", typeof(AdventureTrade), "OnClick_Haggle")
                .OnClick(typeof(AdventureTrade), "btn_reject", typeof(AdventureTrade), "OnClick_Reject");
        }
    }
}
