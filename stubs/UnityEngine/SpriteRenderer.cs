// Stand-in for Unity's SpriteRenderer: holds the sprite it would draw; nothing is rendered.
namespace UnityEngine
{
    public class SpriteRenderer : Behaviour
    {
        public Sprite sprite;
    }
}
