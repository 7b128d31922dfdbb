// The tutorial and the prologue: the tutorial's box, whose sub-text is touched to begin; the
// dungeons' help images; the prologue's viewer, hidden until it plays.
using UnityEngine.Standin;

namespace Start
{
    public static partial class Scenes
    {
        static partial void Tutorial(SceneDefinition main)
        {
            main.Part(typeof(TutorialManager), "lbl_SubText", typeof(UILabel), typeof(TutorialChecker))
                .Set("TutorialManager/lbl_SubText", typeof(TutorialChecker), "checkStep", 1)
                .Add(typeof(Tutorial_WebImage))
                .Add(typeof(EpisodeViewer))
                .Set("EpisodeViewer/sprBg", typeof(UISprite), "alpha", 0f);
        }
    }
}
