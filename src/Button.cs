/*
 * Hands this component's lifecycle to a button object from ButtonFactory: OnEnable creates and
 * enables it with the GUIElement's screen rectangle, then Update and OnDisable are forwarded to
 * it.
 */
using UnityEngine;


[RequireComponent(typeof(GUIElement))]
public class Button : MonoBehaviour
{
    public bool pairedWithInputManager;
    public string buttonName = "Fire1";

    private AbstractButton m_Button;


    private void OnEnable()
    {
        m_Button = ButtonFactory.GetPlatformSpecificButtonImplementation();
        m_Button.Enable(buttonName, pairedWithInputManager, GetComponent<GUIElement>().GetScreenRect());
    }


    private void OnDisable()
    {
        m_Button.Disable();
    }


    private void Update()
    {
        m_Button.Update();
    }
}
