/*
 * Runs onPlaygroundLeftClick for a limited number of playground clicks per enable, and hides the
 * shared hand cursor once no instance has clicks left. Every instance listens from Awake until
 * destroy. Enabling resets the budget to initialHitsCount and shows the cursor, and disabling sets
 * the budget to zero.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

public class OnPlaygroundLeftClick : MonoBehaviour
{
    public static List<OnPlaygroundLeftClick> instances = new List<OnPlaygroundLeftClick>();
    private int hitsCount;
    public int initialHitsCount = 1;
    public UnityEvent onPlaygroundLeftClick = new UnityEvent ();

    private void Awake()
    {
        if (!instances.Contains(this)) instances.Add(this);
        Playground.onMouseClick.AddListener(Execute);
    }
    private void OnEnable()
    {
        hitsCount = initialHitsCount;
        HandCursorForClickers.Instance.gameObject.SetActive(true);
    }
    private void OnDisable()
    {
        hitsCount = 0;
    }
    private void OnDestroy()
    {
        if (instances.Contains(this)) instances.Remove(this);
        Playground.onMouseClick.RemoveListener(Execute);
    }

    void Execute ()
    {
        // Example: initialHitsCount 2 runs the event on the next two clicks; a count of -1 never
        // runs it but keeps the cursor visible.
        if (hitsCount > 0)
        {
            hitsCount--;
            onPlaygroundLeftClick.Invoke();
        }
        for (int i = 0; i < instances.Count; i++)
        {
            if (instances[i].hitsCount > 0 || instances[i].hitsCount == -1) return;
        }
        HandCursorForClickers.Instance.gameObject.SetActive(false);
    }
}
