// The arena's lobby: the record (tier, rank, score, win rate, tickets and the season's timer),
// which the battle's result reads, and the history in the lobby's group, which a match replaces;
// the reward button and the season reward's panel with its tier and reward icons; the ranking
// with a row for each of ten ranks.
using UnityEngine.Standin;

namespace Start
{
    public static partial class Scenes
    {
        const string ArenaLobbyInfo = "Tab_Arena/arena_personal/arenapersonalinfo";

        static partial void ArenaLobby(SceneDefinition main)
        {
            main.Under(typeof(Arena_Personal), "lobby", "arenapersonalhistory")
                .OnClick(typeof(Arena_Personal_Info), "btn_getreward", typeof(Arena_Personal_Info), "OnClick_GetReward")
                .Inactive(ArenaLobbyInfo + "/btn_getreward")
                .Inactive(ArenaLobbyInfo + "/panel_reward")
                .Array(typeof(Arena_Pesonal_SeasonReward), "spr_tier", 1)
                .Array(typeof(Arena_Rank), "rankItems", 10);
            // the reward's icons
            string[] rewards = { "/rewards0", "/rewards1", "/rewards2" };
            foreach (string reward in rewards)
                main.Child(ArenaLobbyInfo + "/panel_reward" + reward, typeof(ItemViewerMini));
            main.Refs(typeof(Arena_Pesonal_SeasonReward), "rewards", System.Array.ConvertAll(rewards, r => ArenaLobbyInfo + "/panel_reward" + r));
        }
    }
}
