/*
 * Buying sets the owned flag, applies the skin and raises OnSkinPurchased, with no cost check
 * here.
 */
using UnityEngine;
using TMPro;
using UnityEngine.Events;

public class SkinController : MonoBehaviour
{
    public static UnityEvent OnSkinPurchased = new UnityEvent ();
    public void BuySkin (int skinIndex)
    {
        SaveLoad.LoadingData.skins[skinIndex] = true;
        SetSkin(skinIndex);
        OnSkinPurchased.Invoke();
    }

    public void SetSkin(int skinIndex)
    {
        Skin.SkinType = (SkinType)skinIndex;
    }

    /// <summary>
    /// Clears every owned flag but leaves the chosen skin as it is.
    /// </summary>
    public void SellAllSkins()
    {
        for (int i = 0; i < SaveLoad.LoadingData.skins.Count; i++)
        {
            SaveLoad.LoadingData.skins[i] = false;
        }
    }
}
