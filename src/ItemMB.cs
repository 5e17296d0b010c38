/*
 * Holds the DropD of an item object.
 */
using UnityEngine;

public class ItemMB : MonoBehaviour
{
    public DropD dropD;
}
