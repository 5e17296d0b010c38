using UnityEngine;

/// <summary>
/// A horizontal bar whose topPoint sits at the value's fraction of its width.
/// </summary>
public class UniversalBar : MonoBehaviour
{
    public float minValue;
    public float maxValue = 1;
    public float value;
    public float width = 1;
    public Transform topPoint;

    public void SetValue(float value)
    {
        this.value = value;
        topPoint.localPosition = new Vector3(Mathf.InverseLerp(minValue, maxValue, value) * width, 0, 0);
    }

    public void AddValue(float value)
    {
        SetValue(this.value + value);
    }
}
