// Stand-in for the ad service's rewarded-ad callbacks, which can't be had here.
using UnityEngine.Events;

public static class AppodealRewardedManager
{
    public static UnityEvent OnRewardedFail = new UnityEvent();
}
