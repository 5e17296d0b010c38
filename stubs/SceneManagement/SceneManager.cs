// Stand-in for Unity's SceneManager: loading a scene destroys the objects of the current one
// at the end of the frame and makes the named, empty scene active.
namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        private static Scene active = new Scene("Game");

        public static Scene GetActiveScene()
        {
            return active;
        }

        public static void LoadScene(string sceneName)
        {
            PlayerLoop.UnloadScene();
            active = new Scene(sceneName);
        }
    }
}
