/*
 * Turns the pointer position into a world point, taking screen units as world units, and can round
 * it to whole cells, so (3.6, 7.4) gives (4, 7).
 */
using UnityEngine;

public static class Mouse
{
    /// <summary>
    /// Screen units are world units.
    /// </summary>
    public static Vector3 MouseWorldPos()
    {
        return new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0);
    }

    public static Vector3 MouseWorldPosRound()
    {
        Vector3 position = MouseWorldPos();
        return new Vector3(Mathf.RoundToInt(position.x), Mathf.RoundToInt(position.y), 0);
    }
}
