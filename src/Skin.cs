/*
 * Applies the chosen skin. The static SkinType is stored as an int in save data, and setting it
 * pushes the new skin to every Skin object, inactive ones included. An object that is enabled
 * re-applies the skin when its recorded skin differs.
 */
using UnityEngine;

[System.Serializable]
public enum SkinType { defaultSkin, bee, skinSilver, skinGold }

public class Skin : MonoBehaviour
{
    public static SkinType SkinType { get { return (SkinType)SaveLoad.LoadingData.chosenSkin; } set { SaveLoad.LoadingData.chosenSkin = (int)value;
            var skins = Resources.FindObjectsOfTypeAll<Skin>();
            foreach (var item in skins)
            {
                item.currentSkin = value;
                item.ChangeSkin();
            }
        } }

    /// <summary>
    /// Counts enum names, which matches stored indexes only while values stay contiguous from zero.
    /// </summary>
    public static int SkinsCount { get { return System.Enum.GetNames(typeof(SkinType)).Length; } }

    SkinType currentSkin;

    public virtual void ChangeSkin ()
    {
        currentSkin = SkinType;
    }

    private void OnEnable()
    {
        if (currentSkin != SkinType)
            ChangeSkin();
    }

    static void SetSkin(SkinType skin) { SkinType = skin; }
}
