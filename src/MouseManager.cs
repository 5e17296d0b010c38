/*
 * While the left button is held and the turret is ready, raises onMousePositionChanged every
 * frame. It raises onMouseRoundedPositionChanged only when the rounded world position moves to
 * another cell.
 */
using UnityEngine;
using UnityEngine.Events;

public class MouseManager : MonoBehaviour
{
    public static UnityEvent onMouseRoundedPositionChanged = new UnityEvent();
    public static UnityEvent onMousePositionChanged = new UnityEvent();
    static MouseManager instance;

    public static MouseManager Instance
    {
        get
        {
            if (instance == null)
            {
                instance = FindObjectOfType<MouseManager>();
            }

            return instance;
        }
    }

    public Vector3 lastRoundedPosition;

    void Update()
    {
        // True on every frame the button is held, not only on the frame it is pressed.
        if (Input.GetMouseButton(0))
        {
            if(Turret.Instance.turretState == TurretState.ready)
            {
                onMousePositionChanged.Invoke();

                if(Mouse.MouseWorldPosRound() != lastRoundedPosition)
                {
                    onMouseRoundedPositionChanged.Invoke();
                    // Stored after the event fires, so listeners reading lastRoundedPosition still
                    // see the previous cell.
                    lastRoundedPosition = Mouse.MouseWorldPosRound();
                }
            }
        }
    }
}
