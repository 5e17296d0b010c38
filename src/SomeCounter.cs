/*
 * Counter whose value lives in an instance field rather than save data.
 */
using UnityEngine;

using TMPro;
public class SomeCounter : Counter<SomeCounter>
{
    int storedValue;
    public override int value
    {
        get
        {
            return storedValue;
        }
        set
        {
            storedValue = value;
        }
    }
}
