// The scenes of the build, by build index, as the engine's build settings list them. A scene
// file is not written: each scene is the list of the project's own objects that live in it (the
// ones the code finds with FindObjectOfType, reaches through its static instance or through a
// field several objects share), and what the engine's wiring cannot guess: the objects a field
// links by path, the prefabs' components, the length of a field's array.
using UnityEngine.Standin;

namespace Start
{
    public static class Scenes
    {
        public static void Register()
        {
            Scene.Register(0, Loading());
            Scene.Register(1, Main());
        }

        // 0: the loading scene
        static SceneDefinition Loading()
        {
            return new SceneDefinition()
                .Add(typeof(DataLoadScene))
                .Add(typeof(PopUpDialogue));
        }

        // 1: the main scene: the login panel and the game's screens
        static SceneDefinition Main()
        {
            return new SceneDefinition()
                .Add(typeof(GameProc))
                .Add(typeof(AccountManager))
                .Add(typeof(LogNetworkController))
                .Add(typeof(PopUpDialogue))
                .Add(typeof(LoadingPanel))
                .Add(typeof(SoundPool))
                .Add(typeof(Popup_ServerSelect))
                .Add(typeof(PopupWebImageViewer))
                .Add(typeof(SideMenuManager))
                .Add(typeof(CheckTime))
                .Add(typeof(GestureSlide))
                .Add(typeof(FloatingActionButton))
                .Add(typeof(TutorialManager))
                .Add(typeof(TimeLine_Notify))
                .Add(typeof(ObjectPoolManager))
                .Add(typeof(QualalinGraphics))
                .Add(typeof(PermissionController))
                .Add(typeof(TimeLineManager))
                .Add(typeof(HeroManager))
                .Add(typeof(TeamManager))
                .Add(typeof(ShopManager))
                .Add(typeof(TreasureManager))
                .Add(typeof(HeroSelectView))
                .Add(typeof(HeroFireList))
                .Add(typeof(RecruitSelectView))
                .Add(typeof(TradeSelectView))
                .Add(typeof(PopUpTraining))
                .Add(typeof(PopUpLevelUp))
                .Add(typeof(PopUpSkillChange))
                .Add(typeof(PopUp_HeroOptionChange))
                .Add(typeof(PopUpTeamDetail))
                .Add(typeof(SideMenuDock))
                .With(typeof(SoundPool), typeof(UnityEngine.AudioSource))
                .With(typeof(HeroSelectView), typeof(UISprite))
                .With(typeof(RecruitSelectView), typeof(UISprite))
                .With(typeof(TradeSelectView), typeof(UISprite))
                .With(typeof(PopUpTeamDetail), typeof(UIPanel), typeof(TweenPosition), typeof(TweenAlpha))
                .With(typeof(PopUpSingUp), typeof(UnityEngine.Animator))
                .With(typeof(RecruitItem), typeof(UIButton))
                .With(typeof(SkillIcon), typeof(UISprite), typeof(UIButton))
                .With(typeof(TLContent_Item), typeof(UIWidget))
                .With(typeof(TimeLine_ContentItem), typeof(UIWidget))
                .With(typeof(TeamItem), typeof(UIButton))
                .With(typeof(TeamMyHeroSlot), typeof(UIButton))
                .With(typeof(TreasureBox), typeof(UIWidget), typeof(UnityEngine.Animator), typeof(UnityEngine.AudioSource))
                .With(typeof(UserArtifactViewer), typeof(UIScrollView))
                .With(typeof(UserItemViewer), typeof(UIScrollView))
                .With(typeof(Language_ToggleButton), typeof(UIToggle))
                .With(typeof(ServerSelectToggle), typeof(UIToggle))
                .Refs(typeof(GameProc), "tabManagers", "TimeLineManager", "HeroManager", "TeamManager", "ShopManager", "TreasureManager")
                .Array(typeof(GameProc), "bottomMenuButtons", 5, typeof(UIToggle))
                .Array(typeof(EnhanceFaceEffect), "objs", 3);
        }
    }
}
