using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;


/// <summary>
/// Keeps the screen rect and the virtual button that Pressed and Released drive; the subclasses
/// read the input in Update.
/// </summary>
public abstract class AbstractButton
{
    protected Rect m_Rect;
    protected VirtualButton m_Button;


    public void Enable(string buttonName, bool pairedWithInputManager, Rect rect)
    {
        m_Rect = rect;
        m_Button = new VirtualButton(buttonName, pairedWithInputManager);
        CrossPlatformInputManager.RegisterVirtualButton(m_Button);
    }


    public void Disable()
    {
        CrossPlatformInputManager.UnRegisterVirtualButton(m_Button.name);
    }


    public abstract void Update();
}
