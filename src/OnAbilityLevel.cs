/*
 * Runs its actions when the chosen ability's level passes the comparison against level. It checks
 * once in Awake if executeOnAwake is set, and again after every OnAbilityLevelUp until destroyed,
 * even while disabled, so the actions can fire repeatedly.
 */
using UnityEngine;
using UnityEngine.Events;

public class OnAbilityLevel : MonoBehaviour
{
    public CompareEnums comparer;
    public AbilityType chooseAbility;
    public int level = 1;
    public UnityEvent actions = new UnityEvent();
    public bool executeOnAwake = true;
    private void Awake()
    {
        if (executeOnAwake) Execute();
        EventManager.OnAbilityLevelUp.AddListener(Execute);
    }

    private void OnDestroy()
    {
        EventManager.OnAbilityLevelUp.RemoveListener(Execute);
    }

    /// <summary>
    /// A level exactly equal to level passes under either comparer.
    /// </summary>
    void Execute ()
    {
        if (comparer == CompareEnums.greaterOrEqual)
        {
            if (AbilitiesHolder.Instance.GetLevel(chooseAbility) >= level) actions.Invoke();
        }
        else if (comparer == CompareEnums.lessOrEqual)
        {
            if (AbilitiesHolder.Instance.GetLevel(chooseAbility) <= level) actions.Invoke();
        }
    }
}
