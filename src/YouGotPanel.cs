/*
 * Reward summary with write-only amounts: a positive gold or tools amount sets its text, shows its
 * icon and opens the panel, while zero or less only hides that icon.
 */
using UnityEngine;
using TMPro;

public class YouGotPanel : MonoBehaviour
{
    public TextMeshProUGUI gold, tools;

    public GameObject goldImage , toolsImage;

    public GameObject panel;

    /// <summary>
    /// Set in Awake, so the last panel to wake is the one referenced.
    /// </summary>
    public static YouGotPanel instance;

    private void Awake()
    {
        instance = this;
    }

    public int Gold { set {
            if (value > 0)
            {
                gold.text = "+" + value.ToString();
                goldImage.SetActive(true);
                if (!panel.activeInHierarchy) panel.SetActive(true);
            }
            else goldImage.SetActive(false);
        } }

    public int Tools
    {
        set
        {
            if (value > 0)
            {
                tools.text = "+" + value.ToString();
                toolsImage.SetActive(true);
                if (!panel.activeInHierarchy) panel.SetActive(true);
            }
            else toolsImage.SetActive(false);
        }
    }
}
