using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// The field: a left click released inside its area fires onMouseClick while isOn.
/// </summary>
public class Playground : MonoBehaviour
{
    public static bool isOn = true;
    public static UnityEvent onMouseClick = new UnityEvent();
    static Playground instance;

    /// <summary>
    /// Width and height of the area, centred on this object.
    /// </summary>
    public Vector2 size = new Vector2(10, 20);

    private void Awake()
    {
        instance = this;
    }

    public static bool Contains(Vector3 point)
    {
        Vector3 offset = point - instance.transform.position;
        return Mathf.Abs(offset.x) <= instance.size.x / 2 && Mathf.Abs(offset.y) <= instance.size.y / 2;
    }

    private void Update()
    {
        if (isOn && Input.GetMouseButtonUp(0) && Contains(Mouse.MouseWorldPos()))
        {
            onMouseClick.Invoke();
        }
    }
}
