/*
 * Adds touch input on top of the mouse handling: a touch beginning inside m_Rect reports a press,
 * which holds while any touch stays in the rect and is released on the first frame none does.
 */
using  UnityEngine;


internal class TouchButton : ClickButton
{
    private bool m_Pressed;


    public override void Update()
    {
        base.Update();

        for (int i = 0; i < Input.touchCount; i++) 
        {
            var touch = Input.GetTouch(i);

            if (m_Rect.Contains(touch.position))
            {
                if (m_Pressed)
                {
                    return;
                }

                if (touch.phase == TouchPhase.Began)
                {
                    m_Button.Pressed();
                    m_Pressed = true;

                    return;
                }
            }
        }

        if (m_Pressed)
        {
            m_Button.Released();
            m_Pressed = false;
        }
    }
}
