// What the hero trade on the hero tab's upgrade page holds beyond the main scene: the trade
// button's click.
using UnityEngine.Standin;

namespace Start
{
    public static partial class Scenes
    {
        static partial void HeroTrading(SceneDefinition main)
        {
            main.OnClick(typeof(TradeSelectView), "btnTrade", typeof(TradeSelectView), "Request_Trade");
        }
    }
}
