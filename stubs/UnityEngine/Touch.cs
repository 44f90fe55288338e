// Stand-in for UnityEngine.Touch (Unity is not available here).
namespace UnityEngine
{
    public struct Touch
    {
        public Vector2 position;
        public TouchPhase phase;
    }
}
