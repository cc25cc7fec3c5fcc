// Stands in for the Unity engine (not rebuilt here): a texture with real pixels.
namespace UnityEngine
{
    public enum TextureFormat
    {
        ARGB32 = 5,
    }

    public class Texture2D : Object
    {
        public readonly int width;
        public readonly int height;
        readonly Color[] pixels;

        /// <summary>
        /// The format and mipChain arguments are ignored; pixels are stored as float colours.
        /// </summary>
        public Texture2D(int width, int height, TextureFormat format, bool mipChain)
        {
            this.width = width;
            this.height = height;
            pixels = new Color[width * height];
        }

        public Color[] GetPixels()
        {
            return GetPixels(0, 0, width, height);
        }

        /// <summary>
        /// A block of pixels, row by row from the bottom.
        /// </summary>
        public Color[] GetPixels(int x, int y, int blockWidth, int blockHeight)
        {
            var block = new Color[blockWidth * blockHeight];
            for (int j = 0; j < blockHeight; j++)
                System.Array.Copy(pixels, (y + j) * width + x, block, j * blockWidth, blockWidth);
            return block;
        }

        public void SetPixels(int x, int y, int blockWidth, int blockHeight, Color[] colors)
        {
            for (int j = 0; j < blockHeight; j++)
                System.Array.Copy(colors, j * blockWidth, pixels, (y + j) * width + x, blockWidth);
        }

        public void SetPixels32(int x, int y, int blockWidth, int blockHeight, Color32[] colors)
        {
            SetPixels(x, y, blockWidth, blockHeight, System.Array.ConvertAll(colors, c => (Color)c));
        }

        /// <summary>
        /// Does nothing here; Unity uploads the changed pixels to the GPU.
        /// </summary>
        public void Apply() { }
    }
}
