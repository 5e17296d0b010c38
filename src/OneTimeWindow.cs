/*
 * One-time window: Open invokes onTutorial only while this type's saved flag is unset and
 * otherwise removes this component; Close sets the flag.
 */
using UnityEngine;
using UnityEngine.Events;

public class OneTimeWindow : MonoBehaviour
{
    public bool activateOnAwake;

    /// <summary>
    /// Each value indexes tutorialStates, so reordering or inserting values changes which saved
    /// flag a window reads.
    /// </summary>
    public enum WindowType {stormUsed, bombLauncher, initialTut, rageUsed, boomerangUsed}
    public WindowType type;
    public UnityEvent onTutorial = new UnityEvent();
    public static bool WasShown (WindowType windowType) { return SaveLoad.LoadingData.tutorialStates[ (int)windowType]; }
    public bool IsShown
    {
        get { return WasShown(type); }
        set { SaveLoad.LoadingData.tutorialStates[(int)type] = value; }
    }

    private void Awake()
    {
        if (activateOnAwake) Open();
    }

    public void Close()
    {
        IsShown = true;
    }

    public void Open()
    {
        if (!IsShown)
            onTutorial.Invoke();
        else
            Destroy(this);
    }
}
