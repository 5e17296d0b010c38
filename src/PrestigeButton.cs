/*
 * Skill upgrade button whose levels are paid for from GearCounter.
 */
using UnityEngine;
public class PrestigeButton : SkillButton<GearCounter>
{
}
