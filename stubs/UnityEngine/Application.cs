// Stand-in for UnityEngine.Application (Unity is not available here): LoadLevel unloads the
// screen, keeping what DontDestroyOnLoad marked, and leaves the scene name for the host.
namespace UnityEngine
{
    public static class Application
    {
        public static string loadedLevelName;

        public static void LoadLevel(string name)
        {
            foreach (var o in PlayerLoop.objects.ToArray())
                if (!o.keptOnLoad)
                    Object.Destroy(o);
            loadedLevelName = name;
        }
    }
}
