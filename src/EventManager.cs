/*
 * Game-wide events that any code can raise or listen to, each created once and shared statically.
 */
using UnityEngine.Events;

public static class EventManager
{
    public static UnityEvent OnNextWave = new UnityEvent();
    public static UnityEvent OnRestart = new UnityEvent();
    public static UnityEvent OnShoot = new UnityEvent();
    public static UnityEvent OnShootCompleted = new UnityEvent();
    public static UnityEvent OnAbilityLevelUp = new UnityEvent();
}
