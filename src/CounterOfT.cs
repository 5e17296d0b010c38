/*
 * A generic base for counters shown in TextMeshPro text; each closed type T has its own static
 * instance, instance list and change event. ValueSet writes through the first-found instance and
 * raises OnChange. Every registered counter listens to OnChange and rewrites its text from that
 * one instance's value.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using TMPro;

public class Counter<T> : MonoBehaviour
{
    public static Counter<T> instance;

    public static Counter<T> Instance
    {
        get
        {
            if (instance == null)
            {
                instance = FindObjectOfType<Counter<T>>();
            }
            return instance;
        }
    }

    public static List<Counter<T>> instances = new List<Counter<T>>();

    /// <summary>
    /// Virtual so a subclass can keep the value elsewhere, as GearCounter does in save data.
    /// </summary>
    public virtual int value { get; set; }

    public static int Value => Instance.value;

    public static UnityEvent OnChange = new UnityEvent();

    public static void ValueSet(int newValue)
    {
        Instance.value = newValue;
        Instance.UpdateTexts();
        OnChange.Invoke();
    }

    public static int ValueGet()
    {
        return Instance.value;
    }

    private TextMeshProUGUI text;

    private void UpdateTexts()
    {
        text.text = Instance.value.ToString();
    }

    private void Awake()
    {
        // The first counter of a type to wake becomes the instance, and later ones only mirror its
        // value.
        if (instance == null)
        {
            instance = this;
        }
        instances.Add(this);
        text = GetComponent<TextMeshProUGUI>();
        OnChange.AddListener(UpdateTexts);
    }

    private void Start()
    {
        UpdateTexts();
    }

    private void OnDestroy()
    {
        OnChange.RemoveListener(UpdateTexts);
        instances.Remove(this);
    }
}
