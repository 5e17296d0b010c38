// Stand-in for Unity's AnimatorRecorderMode.
namespace UnityEngine
{
    public enum AnimatorRecorderMode
    {
        Offline,
        Playback,
        Record
    }
}
