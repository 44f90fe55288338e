// Stand-in for the cross-platform input manager of Unity's standard assets (outside code):
// virtual buttons registered and removed by name, whose state is read by name.
using System.Collections.Generic;

namespace UnityStandardAssets.CrossPlatformInput
{
    public static class CrossPlatformInputManager
    {
        private static readonly Dictionary<string, VirtualButton> buttons = new Dictionary<string, VirtualButton>();

        public static void RegisterVirtualButton(VirtualButton button) => buttons[button.name] = button;

        public static void UnRegisterVirtualButton(string name) => buttons.Remove(name);

        public static bool GetButton(string name) => buttons.TryGetValue(name, out var button) && button.pressed;
    }
}
