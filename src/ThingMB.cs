using UnityEngine;

/// <summary>
/// Something on the field: id names its kind, title its group ("Block", "PowerUp", "Special").
/// </summary>
public class ThingMB : MonoBehaviour
{
    public string id;
    public string title;
    public int hp;
    public int initialHp;
}
