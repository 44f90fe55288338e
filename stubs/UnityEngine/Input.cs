// Stand-in for UnityEngine.Input (Unity is not available here): the host sets the mouse and the
// touches for the coming frame; the mouse button flags last one frame.
namespace UnityEngine
{
    public static class Input
    {
        public static Vector3 mousePosition;
        public static bool mouseButtonDown, mouseButtonUp;
        public static Touch[] touches = new Touch[0];

        public static bool GetMouseButtonDown(int button) => button == 0 && mouseButtonDown;

        public static bool GetMouseButtonUp(int button) => button == 0 && mouseButtonUp;

        public static int touchCount => touches.Length;

        public static Touch GetTouch(int index) => touches[index];
    }
}
