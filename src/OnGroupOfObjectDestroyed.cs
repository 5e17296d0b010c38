/*
 * Tracks how many members of each named group are still counted, in a static dictionary shared by
 * all instances, and fires OnGroupDestroyed on the member whose removal brings the count to zero.
 * Each member adds one in Awake; DestroyIt removes one and is called on disable (OnDisabled), on
 * destroy (OnDestroyed) or by other code (Manual). Example: three members of one group start at 3,
 * and the third DestroyIt drops it to 0 and fires the event.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

public class OnGroupOfObjectDestroyed : MonoBehaviour
{
    public static Dictionary<string, int> group = new Dictionary<string, int>();
    public bool OnDisabled, Manual;
    public UnityEvent OnGroupDestroyed = new UnityEvent();
    public string groupName = "SomeGroup";

    public bool OnDestroyed = true;

    private void Awake()
    {
        foreach (var item in group)
        {
            if (item.Key == groupName)
            {
                group[groupName]++;
                return;
            }
        }
        group.Add(groupName, 1);
    }

    /// <summary>
    /// When neither automatic path applies, including Manual mode, destroying only decrements the
    /// count and never fires the event.
    /// </summary>
    void OnDestroy()
    {
        // OnDisable has already counted a member that it counts.
        if (!Manual && OnDisabled) return;
        if (!Manual && OnDestroyed)
        {
            DestroyIt();
            return;
        }
        foreach (var item in group)
        {
            if (item.Key == groupName)
            {
                group[groupName]--;
                return;
            }
        }
    }

    /// <summary>
    /// Each call removes one from the count, so calling it twice for one member counts it twice.
    /// </summary>
    public void DestroyIt()
    {
        foreach (var item in group)
        {
            if (item.Key == groupName)
            {
                group[groupName]--;
                if (group[groupName] == 0) OnGroupDestroyed.Invoke();
                return;
            }
        }
        print("Group not found");
    }

    void OnDisable()
    {
        if (!Manual && OnDisabled) DestroyIt();
    }
}
