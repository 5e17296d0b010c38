/*
 * Shows a purchase panel for one item chosen by index. Initiate sets the title and prepares up to
 * three buttons (real money, coins and tools) from arrays read at that index, hiding any that do
 * not apply. The coin and tools buttons call Buy, which invokes the UnityEvent at the same index
 * and shows the success indicator. The singleton is looked up in the scene on first use.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using TMPro;

public class BuyEverythingForAnything : MonoBehaviour
{
    static BuyEverythingForAnything instance;

    public static BuyEverythingForAnything Instance
    {
        get
        {
            if (instance == null)
            {
                instance = FindObjectOfType<BuyEverythingForAnything>();
            }
            return instance;
        }
    }

    [SerializeField]
    private int buyingAssetIndex;
    /// <summary>
    /// Also read by the buy buttons to name their purchase events.
    /// </summary>
    public string BuyingName => ids[buyingAssetIndex];

    public GameObject buyPanel;

    public BuyForToolsOrGoldButton coinsButton;
    public BuyForToolsOrGoldButton toolsButton;

    public Button realMoneyButton;
    public TextMeshProUGUI realMoneyButtonText;

    public LanguageJson title;

    public string[] foreignStringId;
    
    /// <summary>
    /// BuyMethods, ids, toolsCost, coinsCost and foreignStringId are read at the same index, so
    /// each needs an entry for every item.
    /// </summary>
    public List<UnityEvent> BuyMethods;
    public string[] ids;
    public int[] toolsCost;
    public int[] coinsCost;

    public void Buy()
    {
        BuyMethods[buyingAssetIndex].Invoke();
        GUIManager.Instance.succed.gameObject.SetActive(true);
    }

    public void Initiate(int _id)
    {
        buyingAssetIndex = _id;
        title.inputString = foreignStringId[_id];

        // All three buttons are switched on first, then each is hidden again if its id is empty or
        // its cost is zero or less.
        coinsButton.gameObject.SetActive(true);
        toolsButton.gameObject.SetActive(true);
        realMoneyButton.gameObject.SetActive(true);

        if (ids[buyingAssetIndex] == string.Empty)
        {
            realMoneyButton.gameObject.SetActive(false);
        }
        else
        {
            // Listeners are cleared first so one click does not also buy the items shown earlier.
            realMoneyButton.onClick.RemoveAllListeners();
            realMoneyButton.onClick.AddListener(() =>
            {
                // The index is read when the button is clicked, not when the listener is added.
                Purchaser.instance.BuyConsumable(ids[buyingAssetIndex]);
            });
            realMoneyButtonText.text = Purchaser.instance.GetRealCost(ids[buyingAssetIndex]);
        }

        if (coinsCost[buyingAssetIndex] <= 0)
        {
            coinsButton.gameObject.SetActive(false);
        }
        else
        {
            coinsButton.SetCost(coinsCost[_id]);
        }

        if (toolsCost[buyingAssetIndex] <= 0)
        {
            toolsButton.gameObject.SetActive(false);
        }
        else
        {
            toolsButton.SetCost(toolsCost[_id]);
        }
        
        buyPanel.SetActive(true);
    }

    public void OnSkinBought()
    {
    }
}
