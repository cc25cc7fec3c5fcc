// Stands in for the Unity engine (not rebuilt here): a rectangle from its lower left corner.
namespace UnityEngine
{
    public struct Rect
    {
        public float x;
        public float y;
        public float width;
        public float height;

        public Rect(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }

        public Vector2 position { get { return new Vector2(x, y); } }
        public Vector2 size { get { return new Vector2(width, height); } }

        public bool Contains(Vector2 p)
        {
            return p.x >= x && p.x < x + width && p.y >= y && p.y < y + height;
        }

        /// <summary>
        /// Where the point lies in the rectangle, 0 to 1 on each axis.
        /// </summary>
        public static Vector2 PointToNormalized(Rect r, Vector2 p)
        {
            return new Vector2(Mathf.Clamp((p.x - r.x) / r.width, 0, 1), Mathf.Clamp((p.y - r.y) / r.height, 0, 1));
        }
    }
}
