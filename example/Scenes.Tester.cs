// The tester missions: MobiFGT in the main scene (no screen of the game calls its check,
// registration or report: `click MobiFGT.<method>`; an arena battle counts an entry).
using UnityEngine.Standin;

namespace Start
{
    public static partial class Scenes
    {
        static partial void Tester(SceneDefinition main)
        {
            main.Add(typeof(MobiFGT));
        }
    }
}
