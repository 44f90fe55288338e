// Stand-in for UnityEngine.Time (Unity is not available here): PlayerLoop.Frame advances it.
namespace UnityEngine
{
    public static class Time
    {
        public static float time, deltaTime, timeScale = 1;
    }
}
