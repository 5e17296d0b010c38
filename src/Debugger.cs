/*
 * Small helpers for wiring from UnityEvents: logs a message with this object as context, or tints
 * its Image red or green.
 */
using UnityEngine;
using UnityEngine.UI;

public class Debugger : MonoBehaviour
{
    public void DebugIt(string str)
    {
        Debug.Log(str, gameObject);
    }

    public void Red()
    {
        GetComponent<Image>().color = Color.red;
    }

    public void Green()
    {
        GetComponent<Image>().color = Color.green;
    }
}
