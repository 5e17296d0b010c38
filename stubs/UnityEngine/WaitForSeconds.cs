// Stand-in for Unity's WaitForSeconds: resumes a coroutine after scaled seconds.
namespace UnityEngine
{
    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }
}
