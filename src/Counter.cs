/*
 * Moves value from startValue toward endValue at speed units per second, in whichever direction
 * endValue lies. On reaching the end it clamps to endValue, fires onFinished, and then disables
 * itself or removes the component. StartIt runs a count only once, and Reset is needed before the
 * next run.
 */
using UnityEngine;
using UnityEngine.Events;

public class Counter : MonoBehaviour
{
    public float value;
    public float startValue;

    public float endValue = 1;
    public float speed = 1;

    private bool isActivated;

    public bool autodestroy;

    public UnityEvent onStart = new UnityEvent();
    public UnityEvent onFinished = new UnityEvent();

    private void Awake()
    {
        value = startValue;
    }

    void Update()
    {
        // The direction comes from comparing endValue with startValue, not with value. For
        // example, start 0, end 1 and speed 2 reach 1 after half a second.
        if(endValue > startValue)
        {
            value += speed * Time.deltaTime;

            if (value > endValue)
            {
                value = endValue;
                onFinished.Invoke();
                if (autodestroy)
                {
                    Destroy(this);
                }
                else
                {
                    enabled = false;
                }
            }
        }
        else
        {
            // This branch also takes endValue equal to startValue: value drops below it on the
            // first frame and finishes at once.
            value -= speed * Time.deltaTime;
            print(speed);
            print(Time.deltaTime);
            print(value);
            if (value < endValue)
            {
                value = endValue;
                onFinished.Invoke();
                if (autodestroy)
                {
                    Destroy(this);
                }
                else
                {
                    enabled = false;
                }
            }
        }
    }

    private void OnEnable()
    {
        
    }

    public void StartIt(float _startValue, float _endValue, float _speed)
    {
        // Ignored while a run is going or after a finished run, until Reset clears isActivated.
        if (!enabled && !isActivated)
        {
            onStart.Invoke();
            isActivated = true;
            startValue = _startValue;
            value = _startValue;
            endValue = _endValue;
            speed = _speed;
            enabled = true;
        }
    }

    /// <summary>
    /// has to be on startValue
    /// </summary>
    public void Reset(float resetValue)
    {
        enabled = false;
        value = resetValue;
        isActivated = false;
    }
}
