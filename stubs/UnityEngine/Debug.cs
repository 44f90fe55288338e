// Stand-in for UnityEngine.Debug (Unity is not available here): one line to standard output.
using System;

namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }
}
