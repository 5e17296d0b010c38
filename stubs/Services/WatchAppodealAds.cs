// Stand-in for the ad service's rewarded-ad component, which can't be had here: no ad is shown.
using UnityEngine;

public class WatchAppodealAds : MonoBehaviour
{
}
