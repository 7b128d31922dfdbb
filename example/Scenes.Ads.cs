// The rewarded videos: the ad mediation, which adds its AdMob helper at start and plays a video
// when a timeline entry's ad answer asks for one.
using UnityEngine.Standin;

namespace Start
{
    public static partial class Scenes
    {
        static partial void Ads(SceneDefinition main)
        {
            main.Add(typeof(Log_AD_Mediation));
        }
    }
}
