/*
 * A state machine for a level's flow. Setting State stores the value and raises the static OnBoss,
 * OnLose or OnWin event for those states. CheckState runs a coroutine that moves cave to lose at
 * zero HP, or to boss once waves are cleared, and moves boss to win when no blocks remain.
 * NextState advances start to cave to boss. After a win or loss, it goes through roulette unless
 * already rewarded, then through the tank garage only when HP is below maximum, then to cave
 * choice and back to cave.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.Events;

public class LevelStageManager : MonoBehaviour
{
    public static UnityEvent OnWin = new UnityEvent();
    public static UnityEvent OnLose = new UnityEvent();
    public static UnityEvent OnBoss = new UnityEvent();
    public static UnityEvent OnCaveCompleted = new UnityEvent();

    public enum LevelState
    {
        start = 0,
        cave = 1,
        boss = 2,
        win = 3,
        lose = 4,
        roulette = 5,
        tankGarage = 6,
        chooseCave = 7
    }
    /// <summary>
    /// Writing this public field directly skips the setter, so no event fires.
    /// </summary>
    public LevelState state;

    public LevelState State
    {
        get
        {
            return state;
        }
        set
        {
            state = value;

            if(value == LevelState.boss)
            {
                OnBoss.Invoke();
            }
            if(value == LevelState.lose)
            {
                OnLose.Invoke();
            }
            if(value == LevelState.win)
            {
                OnWin.Invoke();
            }
        }
    }

    public void CheckState()
    {
        StartCoroutine(StateChecking());
    }

    IEnumerator StateChecking()
    {
        if (State == LevelState.cave)
        {
            if (HPBar.Instance.HP <= 0)
            {
                // After the one-frame wait, the boss check below does not match, because the state
                // is now lose.
                State = LevelState.lose;
                yield return null;
            }
            else if(LevelManager.WavesCleared)
            {
                // The int overload of Range excludes its maximum, so the value is 0 to 99 and boss
                // is always chosen.
                if(UnityEngine.Random.Range(0, 100) < 100)
                {
                    State = LevelState.boss;
                    yield return null;
                }
                else
                {
                    State = LevelState.win;
                }
            }
            yield return null;
        }
        // Also reached after the cave branch sets boss, two frames later, so one coroutine run can
        // go from cave to win if no blocks remain.
        if (State == LevelState.boss)
        {
            if (BlockMB.NoBlocksLeft == true)
            {
                State = LevelState.win;
            }
        }
    }

    public void NextState()
    {
        if(state == LevelState.start)
        {
            State = LevelState.cave;
        }
        else if(state == LevelState.cave)
        {
            // Goes to boss directly, without checking HP or cleared waves.
            State = LevelState.boss;
        }
        else if(state == LevelState.lose || state == LevelState.win)
        {
            // E.g. after a win with no roulette reward, the next state is roulette. Once rewarded,
            // HP 50 of 100 leads to tankGarage, and full HP leads to chooseCave.
            if (!Roulette.instance.Rewarded)
            {

                State = LevelState.roulette;
            }
            else
            {
                if (HPBar.Instance.HP < HPBar.Instance.MaximumHp)
                {
                    State = LevelState.tankGarage;
                    return;
                }
                else
                {
                    State = LevelState.chooseCave;
                    return;
                }
            }
        }
        else if(state == LevelState.roulette)
        {
            if(HPBar.Instance.HP < HPBar.Instance.MaximumHp)
            {
                State = LevelState.tankGarage;
                return;
            }
            else
            {
                State = LevelState.chooseCave;
                return;
            }
        }
        else if(state == LevelState.tankGarage)
        {
            State = LevelState.chooseCave;
            return;
        }
        else if(state == LevelState.chooseCave)
        {
            State = LevelState.cave;
            return;
        }
    }

    public void SetState(LevelState state)
    {
        // The parameter hides the field, so this.State is used to go through the setter and raise
        // its events.
        this.State = state;
    }
}
