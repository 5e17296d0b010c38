using UnityEngine;
using UnityEngine.UI;

public class HandCursorForClickers : MonoBehaviour
{
    static HandCursorForClickers instance;

    public static HandCursorForClickers Instance
    {
        get
        {
            if (instance == null)
            {
                instance = FindObjectOfType<HandCursorForClickers>();
            }

            return instance;
        }
    }

    private void Start()
    {
        // Going through Instance caches the reference before the object is hidden, because
        // FindObjectOfType skips inactive objects.
        Instance.gameObject.SetActive(false);
    }
}
