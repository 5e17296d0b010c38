/*
 * Forwards clicks on this object's own Button to another button's onClick, running its listeners.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class CopyButtonsFunctions : MonoBehaviour
{
    public Button button;

    public void Awake()
    {
        GetComponent<Button>().onClick.AddListener(OnClick);
    }

    void OnClick()
    {
        button.onClick.Invoke();
    }
}
