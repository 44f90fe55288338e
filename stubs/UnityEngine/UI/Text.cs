// Stand-in for UnityEngine.UI.Text (Unity is not available here).
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text;
    }
}
