// Stand-in for Unity's Gradient: blends its colour keys over time 0 to 1; white with no keys.
namespace UnityEngine
{
    [System.Serializable]
    public class Gradient
    {
        public GradientColorKey[] colorKeys = new GradientColorKey[0];

        public Color Evaluate(float time)
        {
            if (colorKeys.Length == 0) return Color.white;
            if (time <= colorKeys[0].time) return colorKeys[0].color;
            for (int i = 1; i < colorKeys.Length; i++)
            {
                if (time <= colorKeys[i].time)
                {
                    GradientColorKey from = colorKeys[i - 1], to = colorKeys[i];
                    return Color.Lerp(from.color, to.color, Mathf.InverseLerp(from.time, to.time, time));
                }
            }
            return colorKeys[colorKeys.Length - 1].color;
        }
    }
}
