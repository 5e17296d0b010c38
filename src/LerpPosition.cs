/*
 * Moves this transform to one of the points in positions at speed units per second. After waitTime
 * it invokes the UnityEvent with the same index, if there is one. RunTo starts a move only while
 * running is false, and ForceRunTo starts one regardless. running stays true after arrival until
 * StopRunning clears it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

public class LerpPosition : MonoBehaviour
{
    public VectorArray positions;

    public List<UnityEvent> onPointReacheds = new List<UnityEvent>();

    public float speed = 1;
    public float waitTime;

    private bool running;

    public void RunTo(int runIndex)
    {
        if (!running)
        {
            StartCoroutine(RunToPoint(runIndex));
        }
    }

    public void ForceRunTo(int runIndex)
    {
        StartCoroutine(RunToPoint(runIndex));
    }

    IEnumerator RunToPoint(int pointIndex)
    {
        running = true;
        // Stops within 0.05 units of the point without snapping onto it exactly.
        while (Vector3.Distance(transform.position, positions.vectors[pointIndex]) > 0.05f)
        {
            transform.position = Vector3.MoveTowards(transform.position, positions.vectors[pointIndex], speed * Time.deltaTime);
            yield return new WaitForEndOfFrame();
        }
        yield return new WaitForSeconds(waitTime);
        if (pointIndex < onPointReacheds.Count)
        {
            onPointReacheds[pointIndex].Invoke();
        }
    }

    public void StopRunning()
    {
        running = false;
    }
}
