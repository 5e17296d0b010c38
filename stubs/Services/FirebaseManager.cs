// Stand-in for the analytics service, which can't be had here: it logs the events.
using UnityEngine;

public static class FirebaseManager
{
    public static void ItemsPurchased(string itemName)
    {
        Debug.Log("Analytics: items_purchased " + itemName);
    }

    public static void ItemsPurchased(string itemName, string currency)
    {
        Debug.Log("Analytics: items_purchased " + itemName + " for " + currency);
    }
}
