/*
 * On each new wave, waits half a second and then, with a percent chance, explodes the blocks.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

public class LightingStormShooter : MonoBehaviour
{
    UnityAction shoot;

    IEnumerator Shoot()
    {
        yield return new WaitForSeconds(0.5f);

        // Random.Range(0, 100) gives 0 to 99, so a value of 25 fires on 25 of 100 rolls and 100 or
        // more always fires.
        if (Random.Range(0, 100) < SkillButton<GearCounter>.GetValueCached(0))
        {
            BlockCreator.Instance.ExplodeBlocks();
        }
    }

    private void Awake()
    {
        // The lambda is kept in a field so that OnDestroy can remove the same delegate.
        EventManager.OnNextWave.AddListener(shoot = () => { StartCoroutine(Shoot()); });
    }

    private void OnDestroy()
    {
        EventManager.OnNextWave.RemoveListener(shoot);
    }
}
