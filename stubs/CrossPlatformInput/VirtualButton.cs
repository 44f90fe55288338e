// Stand-in for the virtual button of Unity's standard assets' cross-platform input (outside
// code): a named button that on-screen controls press and release; each change is logged.
using UnityEngine;

namespace UnityStandardAssets.CrossPlatformInput
{
    public class VirtualButton
    {
        public readonly string name;
        public readonly bool pairedWithInputManager;
        public bool pressed { get; private set; }

        public VirtualButton(string name, bool pairedWithInputManager)
        {
            this.name = name;
            this.pairedWithInputManager = pairedWithInputManager;
        }

        public void Pressed()
        {
            pressed = true;
            Debug.Log("Virtual button " + name + " pressed");
        }

        public void Released()
        {
            pressed = false;
            Debug.Log("Virtual button " + name + " released");
        }
    }
}
