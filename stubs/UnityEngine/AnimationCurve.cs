// Stand-in for Unity's AnimationCurve: straight lines between its keys, flat beyond them.
namespace UnityEngine
{
    [System.Serializable]
    public class AnimationCurve
    {
        public Keyframe[] keys;

        public AnimationCurve(params Keyframe[] keys)
        {
            this.keys = keys;
        }

        public float Evaluate(float time)
        {
            if (keys.Length == 0) return 0f;
            if (time <= keys[0].time) return keys[0].value;
            for (int i = 1; i < keys.Length; i++)
            {
                if (time <= keys[i].time)
                {
                    Keyframe from = keys[i - 1], to = keys[i];
                    return from.value + (to.value - from.value) * Mathf.InverseLerp(from.time, to.time, time);
                }
            }
            return keys[keys.Length - 1].value;
        }
    }
}
