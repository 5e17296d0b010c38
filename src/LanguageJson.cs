using TMPro;
using UnityEngine;

/// <summary>
/// Shows the string id it is given on its text.
/// </summary>
[RequireComponent(typeof(TextMeshProUGUI))]
public class LanguageJson : MonoBehaviour
{
    private string input;

    public string inputString
    {
        get { return input; }
        set
        {
            input = value;
            GetComponent<TextMeshProUGUI>().text = value;
        }
    }
}
