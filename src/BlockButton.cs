/*
 * Blocks a button after a set number of clicks. OnEnable resets the remaining count to hitsToBlock
 * and re-enables the button when unlockOnEnable is set.
 */
using UnityEngine;
using UnityEngine.UI;

public class BlockButton : MonoBehaviour
{
    public Button button;
    private int hits = 0;
    public int hitsToBlock = 1;
    public bool unlockOnEnable = true;
    private void Awake()
    {
        button.onClick.AddListener(OnHit);
    }

    private void OnHit()
    {
        // E.g. with hitsToBlock 2, the first click leaves 1 and the second reaches 0 and blocks.
        // Without an unlock, hits is 0, so the first click blocks.
        hits--;
        if (hits <= 0)
        {
            button.interactable = false;
        }
    }

    private void OnEnable()
    {
        if (unlockOnEnable)
        {
            hits = hitsToBlock;
            button.interactable = true;
        }
    }

    public void UnlockButton()
    {
        button.interactable = true;
    }

}
