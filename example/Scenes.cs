// The scenes of the build, by build index, as the engine's build settings list them. A scene
// file is not written: each scene is the list of the project's own objects that live in it.
using UnityEngine.Standin;

namespace Start
{
    public static class Scenes
    {
        public static void Register()
        {
            // 0: the loading scene
            Scene.Register(0, new SceneDefinition());
            // 1: the main scene
            Scene.Register(1, new SceneDefinition());
        }
    }
}
