// Stand-in for Unity's Texture2D: a grid of pixels, clear until set.
namespace UnityEngine
{
    public class Texture2D : Object
    {
        private readonly Color[] pixels;

        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
            pixels = new Color[width * height];
        }

        public int width { get; }

        public int height { get; }

        /// <summary>
        /// Out-of-range x or y is not clamped or wrapped here, unlike Unity.
        /// </summary>
        public Color GetPixel(int x, int y)
        {
            return pixels[y * width + x];
        }

        public void SetPixel(int x, int y, Color color)
        {
            pixels[y * width + x] = color;
        }
    }
}
