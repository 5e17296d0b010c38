/*
 * A buy button that pays in coins or tools. On click it asks the not-enough-assets check whether
 * cost can be paid. If it can, it triggers the panel's current purchase and logs it twice: once
 * with the currency prefixed to the item name, and once with the currency as a separate argument.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using TMPro;

public class BuyForToolsOrGoldButton : MonoBehaviour
{
    public bool coins;

    public TextMeshProUGUI text;
    public Button button;

    public int cost;

    private void Awake()
    {
        button.onClick.AddListener(OnClick);
    }

    private void OnEnable()
    {
        // The text is refreshed only here, so a cost set while the button is already active
        // appears only after it is next enabled.
        text.text = cost.ToString();
    }

    public void SetCost(int _cost)
    {
        cost = _cost;
    }

    public void OnClick()
    {
        if (GUIManager.Instance.notEnoughAssets.IsEnough(cost, coins, true))
        {
            BuyEverythingForAnything.Instance.Buy();
            if (coins)
            {
                FirebaseManager.ItemsPurchased("coins_" + BuyEverythingForAnything.Instance.BuyingName);
                FirebaseManager.ItemsPurchased(BuyEverythingForAnything.Instance.BuyingName, "coins");
            }
            else
            {
                FirebaseManager.ItemsPurchased("tools_" + BuyEverythingForAnything.Instance.BuyingName);
                FirebaseManager.ItemsPurchased(BuyEverythingForAnything.Instance.BuyingName, "tools");
            }
        }
    }
}
