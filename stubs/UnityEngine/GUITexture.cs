// Stand-in for UnityEngine.GUITexture (Unity is not available here): its screen rect is its
// position on the screen plus pixelInset, as the legacy GUI places it.
namespace UnityEngine
{
    public class GUITexture : GUIElement
    {
        public Rect pixelInset;
        public Color color;

        public override Rect GetScreenRect()
        {
            var at = base.GetScreenRect();
            return new Rect(at.x + pixelInset.x, at.y + pixelInset.y, pixelInset.width, pixelInset.height);
        }
    }
}
