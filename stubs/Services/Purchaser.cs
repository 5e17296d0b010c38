// Stand-in for the in-app billing service, which can't be had here. It answers unpaid: a
// purchase asked for grants nothing and reaches no store.
using UnityEngine;

public class Purchaser
{
    public static Purchaser instance = new Purchaser();

    public void BuyConsumable(string productId)
    {
        Debug.Log("Billing: no store here, " + productId + " is not paid");
    }

    /// <summary>The store's price text; with no store there is no price.</summary>
    public string GetRealCost(string productId)
    {
        return "-";
    }
}
