// Stand-in for Unity's Animator: keeps the state asked for and the playback mode; no clips run.
namespace UnityEngine
{
    public class Animator : Behaviour
    {
        public string state { get; private set; }

        public AnimatorRecorderMode recorderMode { get; private set; }

        public void Play(string stateName)
        {
            state = stateName;
        }

        public void StartPlayback()
        {
            recorderMode = AnimatorRecorderMode.Playback;
        }

        public void StopPlayback()
        {
            recorderMode = AnimatorRecorderMode.Offline;
        }
    }
}
