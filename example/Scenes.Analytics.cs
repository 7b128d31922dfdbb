// Analytics, attribution and Google Play achievements: nothing of theirs lives in the scene. Their
// managers (Firebase_Manager, AppsFlyer_Manager, Log_GooglePlay) are singletons the code makes on
// first use, and no screen has a button for the achievement or leaderboard pages: they open with
// `click Log_GooglePlay.ShowAchievement` and `ShowLeaderBoard`.
using UnityEngine.Standin;

namespace Start
{
    public static partial class Scenes
    {
        static partial void Analytics(SceneDefinition main)
        {
        }
    }
}
