/*
 * Reports a press once when the left mouse button goes down inside m_Rect, and a release when it
 * comes up anywhere after that press.
 */
using  UnityEngine;


internal class ClickButton : AbstractButton 
{
    private bool pressed;


    public override void Update()
    {
       
		if (m_Rect.Contains(Input.mousePosition) && Input.GetMouseButtonDown(0) && pressed == false)
        {
            pressed = true;
            m_Button.Pressed();
        }
        else if (Input.GetMouseButtonUp(0) && pressed)
        {
            pressed = false;
            m_Button.Released();
        }
    }
}
