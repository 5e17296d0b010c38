/*
 * Upgrade button for one skill slot, paid for from the Counter<T> value. The slot's level lives in
 * the saved prestige array at index id. Value and Cost read values and costs at that level. Texts
 * and interactability refresh on enable, after each purchase and on every counter change. Static
 * helpers find all buttons of the same T, inactive ones included, and cache each slot's value by
 * id.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using TMPro;

public class SkillButton<T> : MonoBehaviour
{
    public int id;

    /// <summary>
    /// Each closed T has its own list and cache, filled on first access.
    /// </summary>
    private static SkillButton<T>[] instances;
    public static SkillButton<T>[] Instances {get {
            if (instances == null)
            {
                instances = Resources.FindObjectsOfTypeAll<SkillButton<T>>();
                CacheValues();
            }
                return instances;
        }}

    public static int GetValue (int id, int _default)
    {
        foreach (var item in Instances)
        {
            if (item.id == id) return item.Value;
        }
        return _default;
    }

    public Button button;

    [SerializeField] TextMeshProUGUI levelText, costText, valueTextCurrent, valueTextNext;

    [SerializeField] public UnityEvent<bool> IsEnabledWhen;

    /// <summary>
    /// Level i shows values[i] and valuesText[i], and costs[i] buys level i + 1; the top level is
    /// values.Length - 1.
    /// </summary>
    public int[] values;
    public string[] valuesText;
    public int[] costs;

    public int Value
    {
        get { return values[LevelCurrent]; }
    }

    private static int[] valuesCached;
    public int Cost { get { return costs[LevelCurrent]; } }

    public string comment = "SomeComment";

    private void Awake()
    {
        button.onClick.AddListener(OnClick);
        // Refreshes on each counter change, even while disabled, until destroyed.
        Counter<T>.OnChange.AddListener(OnEnable);
    }

    private void OnDestroy()
    {
        Counter<T>.OnChange.RemoveListener(OnEnable);
    }

    private void OnEnable()
    {
        button.interactable = WhenEnabled();
        valueTextCurrent.text = valuesText[LevelCurrent];
        if (LevelCurrent == values.Length - 1)
        {
            valueTextNext.text = "Max";
            costText.text = "Max";
        }
        else
        {
            valueTextNext.text = valuesText[LevelCurrent + 1];
            costText.text = Cost.ToString();
        }
        // Example: level 2 with five texts reads "2/4".
        levelText.text = LevelCurrent.ToString() + "/" + (valuesText.Length - 1).ToString();
    }

    public bool WhenEnabled()
    {
        // Cost is evaluated first, so costs needs an entry at the top level as well.
        return Counter<T>.Value >= Cost && LevelCurrent < values.Length - 1;
    }

    public void OnClick ()
    {
        // Deducts without its own check; the button is interactable only when WhenEnabled allowed
        // it.
        Counter<T>.ValueSet(Counter<T>.Value - Cost);
        LevelCurrent++;

        OnEnable();
    }

    public int[] Levels { get { return SaveLoad.LoadingData.prestige; } }

    public int LevelCurrent
    {
        get { return Levels[id]; }
        set { Levels[id] = value; CacheValues(); }
    }

    public static int GetValueCached (int _id)
    {
        if (valuesCached == null) CacheValues();
        return valuesCached[_id];
    }

    private static void CacheValues ()
    {
        // Sized by button count and indexed by id, so ids must run from 0 to count - 1.
        if (valuesCached == null) valuesCached = new int[Instances.Length];
        for (int i = 0; i < Instances.Length; i++)
        {
            valuesCached[Instances[i].id] = Instances[i].Value;
        }
    }

    public void OnValidate()
    {
        name = comment + "Skill";
        foreach (var item in Instances)
        {
            if (item != this && item.id == id)
            {
                print("WARNING! SAME IDS");
            }
        }
    }
}
