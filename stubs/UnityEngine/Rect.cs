// Stand-in for UnityEngine.Rect (Unity is not available here).
namespace UnityEngine
{
    public struct Rect
    {
        public float x, y, width, height;

        public Rect(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }

        public bool Contains(Vector2 point) =>
            point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;

        public bool Contains(Vector3 point) => Contains(new Vector2(point.x, point.y));
    }
}
