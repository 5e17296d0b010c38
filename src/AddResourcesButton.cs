/*
 * A UI button component for a rewarded-ad bonus. Awake caches its sibling WatchAppodealAds and
 * Button, disables both and subscribes to the rewarded-failure event. It then resets the display
 * through SetItem. SetItem hides the image, clears the text and makes the button non-interactable.
 * GiveBonus adds `value` of the static chosenItem's drop to the backpack, and a failed reward
 * clears `activated`.
 */
using AppodealAds.Unity.Api;
using AppodealAds.Unity.Common;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
public class AddResourcesButton : MonoBehaviour
{
    public bool activated = false;
    public void Activated(bool value)
    {
        activated = value;
    }

    public const int maxCount = 5;
    /// <summary>
    /// Filled lazily on the first Instance access by a scene search; it stays null if no
    /// AddResourcesButton exists.
    /// </summary>
    static AddResourcesButton instance;
    public static AddResourcesButton Instance
    {
        get
        {
            if (instance == null)
                instance = FindObjectOfType<AddResourcesButton>();
            return instance;
        }            
    }
    public TextMeshProUGUI text;
    Button button;
    public Image image;
    WatchAppodealAds watchAds;

    int value;
    /// <summary>
    /// Static, so every instance shares it; GiveBonus does nothing while it or its dropD is null.
    /// </summary>
    public static ItemMB chosenItem;
    void Awake()
    {
        watchAds = GetComponent<WatchAppodealAds>();
        watchAds.enabled = false;
        button = GetComponent<Button>();
        button.interactable = false;

        // The event is static, so OnDestroy removes this listener to stop it firing on a destroyed
        // component.
        AppodealRewardedManager.OnRewardedFail.AddListener(Deactivate);

        SetItem(null);
    }

    public void SetItem(ItemMB itemMb)
    {
        watchAds.enabled = false;
        image.gameObject.SetActive(false);
        button.interactable = false;
        text.text = string.Empty;
    }
    public void GiveBonus()
    {
        if (chosenItem != null && chosenItem.dropD != null)
        {
            Backpack.instance.AddItem(chosenItem.dropD, value, out _);
        }
    }

    void Deactivate()
    {
        activated = false;
    }

    void OnDestroy()
    {
        AppodealRewardedManager.OnRewardedFail.RemoveListener(Deactivate);
    }
}
