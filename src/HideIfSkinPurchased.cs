/*
 * Hides its game object once the skin at skinIndex is owned, checking on every enable and on every
 * skin purchase event.
 */
using UnityEngine;
using UnityEngine.UI;

public class HideIfSkinPurchased : MonoBehaviour
{
    public int skinIndex;

    private void Awake()
    {
        // Registered in Awake and removed in OnDestroy, so it keeps listening while the object is
        // inactive.
        SkinController.OnSkinPurchased.AddListener(OnEnable);
    }

    public void OnEnable()
    {
        if (SaveLoad.LoadingData.skins[skinIndex])
        {
            gameObject.SetActive(false);
        }
    }

    private void OnDestroy()
    {
        SkinController.OnSkinPurchased.RemoveListener(OnEnable);
    }
}
