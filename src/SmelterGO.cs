/*
 * Holds OnOreSmelted, one static event shared by every smelter.
 */
using UnityEngine;
using UnityEngine.Events;

public class SmelterGO : MonoBehaviour
{
    public static UnityEvent OnOreSmelted = new UnityEvent();
}
