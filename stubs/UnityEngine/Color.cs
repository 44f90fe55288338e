// Stand-in for UnityEngine.Color (Unity is not available here); iTween.FadeTo changes its alpha.
namespace UnityEngine
{
    public struct Color
    {
        public float r, g, b, a;
    }
}
