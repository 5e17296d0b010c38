// Stand-in for Unity's Application: no browser here, so OpenURL logs the address.
namespace UnityEngine
{
    public static class Application
    {
        public static void OpenURL(string url)
        {
            Debug.Log("OpenURL " + url);
        }
    }
}
