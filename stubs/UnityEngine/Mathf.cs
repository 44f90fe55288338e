// Stand-in for UnityEngine.Mathf (Unity is not available here).
using System;

namespace UnityEngine
{
    public static class Mathf
    {
        public static int RoundToInt(float f) => (int)Math.Round(f);
    }
}
