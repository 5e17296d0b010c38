/*
 * Button that opens one of two fixed social profile addresses and grants 25 tools the first time.
 * isIceStorm picks both the address and the saved reward flag (index 2 or 3) that records the
 * claim.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
[RequireComponent(typeof(Button))]
public class TwitterSubscribeButton : MonoBehaviour
{
    public GameObject ownedIndicator;
    public bool isIceStorm = true;

    public string twitterPath
    {
        get
        {
            if (isIceStorm) {
                return "https://twitter.com/example_studio_news";
            }
            else return "https://twitter.com/example_dev";
        }
    }

    public bool Owned
    {
        get
        {
            if (isIceStorm)
                return SaveLoad.LoadingData.rewards[2];
            else
                return SaveLoad.LoadingData.rewards[3];
        }
        set
        {
            if (isIceStorm)
                SaveLoad.LoadingData.rewards[2] = value;
            else
                SaveLoad.LoadingData.rewards[3] = value;
        }
    }

    private void Awake()
    {
        if (GetComponent<Button>() == null)
            gameObject.AddComponent<Button>();

        GetComponent<Button>().onClick.AddListener(OnButtonClick);
    }

    private void OnEnable()
    {
        // The indicator stays active while the reward is unclaimed.
        ownedIndicator.SetActive(!Owned);
    }

    public void OnButtonClick ()
    {
        Application.OpenURL(twitterPath);
        if (!Owned)
        {
            ToolsCounter.Tools += 25;
            Owned = true;
        }
        // Running OnEnable again hides the indicator right after the claim.
        OnEnable();
    }
}
