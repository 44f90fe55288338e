// Stand-in for UnityEngine.Screen (Unity is not available here): 1280 by 800 unless the host
// sets it.
namespace UnityEngine
{
    public static class Screen
    {
        public static int width = 1280, height = 800;
    }
}
