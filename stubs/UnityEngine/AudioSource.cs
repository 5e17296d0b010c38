// Stand-in for Unity's AudioSource: no sound device here; it only records that it plays.
namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
        }
    }
}
