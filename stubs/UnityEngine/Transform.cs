// Stand-in for UnityEngine.Transform (Unity is not available here): a position is the parent's
// position plus the local one; there is no rotation.
namespace UnityEngine
{
    public class Transform : Component
    {
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Transform parent;

        public Vector3 position
        {
            get => parent == null ? localPosition : Offset(parent.position, localPosition, 1);
            set => localPosition = parent == null ? value : Offset(value, parent.position, -1);
        }

        static Vector3 Offset(Vector3 a, Vector3 b, float sign) =>
            new Vector3(a.x + sign * b.x, a.y + sign * b.y, a.z + sign * b.z);
    }
}
