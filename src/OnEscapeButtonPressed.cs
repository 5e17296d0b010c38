/*
 * When Escape goes down, runs onEscapeButtonPressed and then the optional button's click, and
 * every enabled instance reacts to the same press. The static list gains instances on enable and
 * loses them only on destroy.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class OnEscapeButtonPressed : MonoBehaviour
{
    [Header ("Can be null")]
    public Button button;
    public UnityEvent onEscapeButtonPressed;

    public static List<OnEscapeButtonPressed> instances = new List<OnEscapeButtonPressed>();
    private void OnEnable()
    {
        if (!instances.Contains(this)) instances.Add(this);
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            onEscapeButtonPressed.Invoke();
            if (button) button.onClick.Invoke();
        }
    }

    private void OnDestroy()
    {
        if (instances.Contains(this)) instances.Remove(this);
    }
}
