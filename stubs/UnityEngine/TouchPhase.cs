// Stand-in for UnityEngine.TouchPhase (Unity is not available here).
namespace UnityEngine
{
    public enum TouchPhase
    {
        Began,
        Moved,
        Stationary,
        Ended,
        Canceled
    }
}
