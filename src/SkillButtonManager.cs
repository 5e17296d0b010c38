/*
 * Holds inspector references to prestige buttons; no behaviour of its own.
 */
using UnityEngine;
using UnityEngine.Events;
public class SkillButtonManager : MonoBehaviour
{
    public PrestigeButton[] prestigeButtons;
}
