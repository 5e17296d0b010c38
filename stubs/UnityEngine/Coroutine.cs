// Stand-in for Unity's Coroutine: a routine of a MonoBehaviour that the player loop resumes.
using System.Collections;

namespace UnityEngine
{
    public class Coroutine
    {
        internal readonly MonoBehaviour owner;
        internal readonly IEnumerator routine;
        internal bool done, endOfFrame;
        internal int resumeFrame;
        internal float resumeTime;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            this.routine = routine;
        }
    }
}
