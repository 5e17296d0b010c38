/*
 * Keeps `transforms` filled with the direct children in sibling order. OnValidate rebuilds it
 * whenever the component changes in the editor.
 */
using UnityEngine;
public class BombCursor : MonoBehaviour
{
    public Transform[] transforms;


    private void OnValidate()
    {
        transforms = new Transform[transform.childCount];
        for (int i = 0; i < transform.childCount; i++)
        {
            transforms[i] = transform.GetChild(i).transform;
        }
    }
}
