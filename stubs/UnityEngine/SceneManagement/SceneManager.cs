// Stand-in for UnityEngine.SceneManagement.SceneManager: a load by build index happens at the
// end of the frame, with the scene registered for that index (Standin/Scene.cs).
using UnityEngine.Standin;

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(int sceneBuildIndex)
        {
            Scene.pendingLoad = sceneBuildIndex;
        }

        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex)
        {
            Scene.pendingLoad = sceneBuildIndex;
            Scene.pendingOperation = new AsyncOperation();
            return Scene.pendingOperation;
        }
    }
}
