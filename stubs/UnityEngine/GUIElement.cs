// Stand-in for UnityEngine.GUIElement (Unity is not available here): the position is in
// fractions of the screen.
namespace UnityEngine
{
    public class GUIElement : Behaviour
    {
        public virtual Rect GetScreenRect() =>
            new Rect(transform.position.x * Screen.width, transform.position.y * Screen.height, 0, 0);
    }
}
