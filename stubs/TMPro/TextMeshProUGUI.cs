// Stand-in for TextMesh Pro's UI text: keeps its text and colour; nothing is drawn.
using UnityEngine;

namespace TMPro
{
    public class TextMeshProUGUI : MonoBehaviour
    {
        public string text = string.Empty;
        public Color color = Color.white;
    }
}
