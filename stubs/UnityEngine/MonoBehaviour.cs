// Stand-in for Unity's MonoBehaviour: the base of the game's scripts, with coroutines.
using System.Collections;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            return PlayerLoop.StartCoroutine(this, routine);
        }

        public void StopAllCoroutines()
        {
            PlayerLoop.StopCoroutines(this);
        }

        public static void print(object message)
        {
            Debug.Log(message);
        }
    }
}
