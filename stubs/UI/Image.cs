// Stand-in for Unity UI's Image: keeps its colour; nothing is drawn.
namespace UnityEngine.UI
{
    public class Image : MonoBehaviour
    {
        public Color color = Color.white;
    }
}
