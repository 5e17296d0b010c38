/*
 * Checks whether the player can pay a cost in gold or tools and, when not, opens this panel
 * showing the shortfall beside the matching icon. Gold and tools are read from the static
 * GoldCounter or ToolsCounter and are deducted only when a transaction is requested.
 */
using UnityEngine;
using TMPro;

public class NotEnoughAssets : MonoBehaviour
{

    [SerializeField] GameObject coinImage;
    [SerializeField] GameObject toolsImage;
    [SerializeField] TextMeshProUGUI text;
    /// <summary>
    /// Write-only: true shows the coin icon and hides the tools icon, false the reverse.
    /// </summary>
    private bool coinsActive { set { coinImage.SetActive(value); toolsImage.SetActive(!value); } }
    /// <summary>
    /// Example: cost 50 with 30 gold shows "20" and returns false; with 80 gold and makeTransaction
    /// set, gold drops to 30 and it returns true.
    /// </summary>
    public bool IsEnough (int cost, bool coins, bool makeTransaction)
    {
        coinsActive = coins;
        if (coins)
        {
            if (GoldCounter.Gold < cost)
            {
                text.text = (cost - GoldCounter.Gold).ToString();
                gameObject.SetActive(true);
                return false;
            }
            else
            {
                if (makeTransaction) GoldCounter.Gold -= cost;
                return true;
            }
        }
        else
        {
            if (ToolsCounter.Tools < cost)
            {
                text.text = (cost - ToolsCounter.Tools).ToString();
                gameObject.SetActive(true);
                return false;
            }
            else
            {
                if (makeTransaction) ToolsCounter.Tools -= cost;
                return true;
            }
        }
    }

    /// <summary>
    /// Check-only overload that never deducts.
    /// </summary>
    public bool IsEnough(int cost, bool coins) { return IsEnough(cost, coins, false); }
}
