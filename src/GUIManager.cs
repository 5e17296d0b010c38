/*
 * Holds the scene's success panel and shortfall panel; Instance finds the manager on first use and
 * caches it.
 */
using UnityEngine;

public class GUIManager : MonoBehaviour
{
    static GUIManager instance;

    public static GUIManager Instance
    {
        get
        {
            if (instance == null)
                instance = FindObjectOfType<GUIManager>();
            return instance;
        }
    }

    public GameObject succed;
    public NotEnoughAssets notEnoughAssets;
}
