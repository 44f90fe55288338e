// Stand-in for UnityEngine.GUIText (Unity is not available here).
namespace UnityEngine
{
    public class GUIText : GUIElement
    {
        public string text;
        public int fontSize;
    }
}
