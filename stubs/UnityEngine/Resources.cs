// Stand-in for Unity's Resources: finds loaded objects, inactive ones and prefabs too.
using System.Linq;

namespace UnityEngine
{
    public static class Resources
    {
        public static T[] FindObjectsOfTypeAll<T>() where T : Object
        {
            return PlayerLoop.AllComponents().OfType<T>().ToArray();
        }
    }
}
