/*
 * Lets events or other code trigger the button's click handlers.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
public class PressButtonViaScript : MonoBehaviour
{
    public Button button;
    public void Press ()
    {
        button.onClick.Invoke();
    }
}
