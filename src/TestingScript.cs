/*
 * UI helper actions: destroy all blocks, raise CaveMax by 10, delete all PlayerPrefs.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;
using UnityEngine.Events;

public class TestingScript : MonoBehaviour
{
    public static bool testing = false;
    public void DestroyAllBlocks()
    {
        BlockMB.DestroyAllBlocks();
    }

    public void Open10Cages()
    {
        LevelManager.CaveMax += 10;
    }

    public void ClearPlayerPrefs()
    {
        PlayerPrefs.DeleteAll();
    }
}
