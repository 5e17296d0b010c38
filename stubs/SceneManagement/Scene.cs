// Stand-in for Unity's Scene.
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        /// <summary>
        /// Unity's Scene has no such public constructor.
        /// </summary>
        public Scene(string name)
        {
            this.name = name;
        }

        public string name { get; }
    }
}
