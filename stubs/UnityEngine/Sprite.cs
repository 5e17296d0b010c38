// Stand-in for Unity's Sprite: no image data here, a blank placeholder.
namespace UnityEngine
{
    public class Sprite : Object
    {
    }
}
