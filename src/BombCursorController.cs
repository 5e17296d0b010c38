using UnityEngine;
public class BombCursorController : MonoBehaviour
{
    static BombCursorController instance;
    public BombCursor cursor;
    /// <summary>
    /// Returns the instance last enabled, or on first use the one a scene search finds.
    /// </summary>
    public static BombCursorController Instance
    {
        get
        {
            if (instance == null)
                instance = FindObjectOfType<BombCursorController>();
            return instance;
        }
    }

    private void OnEnable()
    {
        // Set on each enable, so the most recently enabled controller becomes the shared instance.
        instance = this;
        for (int i = 0; i < transform.childCount; i++)
        {
            transform.GetChild(i).gameObject.SetActive(false);
        }
        // Only the child at index PresigePanel.Prestiges[1] stays visible, and its BombCursor
        // becomes the current cursor.
        transform.GetChild(PresigePanel.Prestiges[1]).gameObject.SetActive(true);
        cursor = transform.GetChild(PresigePanel.Prestiges[1]).GetComponent<BombCursor>();
    }
}
