/*
 * Keeps the tools amount in save data and shows it on every registered label. Labels register in
 * Awake and leave on destroy. The setter updates the labels, stores the value and raises OnChange.
 */
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using UnityEngine.Events;

public class ToolsCounter : MonoBehaviour
{
    public static List<ToolsCounter> instances = new List<ToolsCounter>();
    /// <summary>
    /// Even reading refreshes all labels, so Tools -= cost refreshes twice and raises OnChange
    /// once.
    /// </summary>
    public static int Tools
    {
        get
        {
            UpdateTexts(SaveLoad.LoadingData.levelData.tools);
            return SaveLoad.LoadingData.levelData.tools;
        }
        set
        {
            UpdateTexts(value);
            SaveLoad.LoadingData.levelData.tools = value;
            OnChange.Invoke();
        }
    }

    private static void UpdateTexts (int value)
    {
        foreach (var item in instances)
        {
            // Labels leave the list when destroyed.
            if (item != null)
                item.text.text = value.ToString();
        }
    }

    TextMeshProUGUI text;
    public static UnityEvent OnChange = new UnityEvent();

    private void Awake()
    {
        if (instances == null)
            instances = new List<ToolsCounter>();

        if (!instances.Contains(this))
            instances.Add(this);

        text = GetComponent<TextMeshProUGUI>();
    }

    private void OnDestroy()
    {
        if (instances.Contains(this)) instances.Remove(this);
    }

    private void Start()
    {
        text.text = Tools.ToString();
    }

    /// <summary>
    /// Example: with 40 tools, a cost of 25 leaves 15 and returns true; a cost of 50 changes
    /// nothing and returns false.
    /// </summary>
    public bool EnoughMoneyForBuying(int _cost)
    {

        if (Tools >= _cost)
        {
            Tools -= _cost;
            return true;
        }
        else
        {
            return false;
        }
    }

    public void AddTools (int tools)
    {
        Tools += tools;
    }
}
