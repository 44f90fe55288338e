/*
 * Checks how the on-screen button drives Fire1 in CrossPlatformInputManager from mouse and touch
 * input. Each helper sets the stub Input fields and runs exactly one ScreenHost frame, so each
 * assert sees one frame of input.
 */
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;
using Xunit;

public class ButtonTests : ScreenTest
{
    private static bool Fire1 => CrossPlatformInputManager.GetButton("Fire1");

    private static void Mouse(float x, float y, bool down)
    {
        Input.mousePosition = new Vector3(x, y, 0);
        Input.mouseButtonDown = down;
        // Up is always the opposite of down, so a call with down false is a release.
        Input.mouseButtonUp = !down;
        ScreenHost.Frame();
    }

    private static void Touches(params (float x, float y, TouchPhase phase)[] touches)
    {
        Input.touches = System.Array.ConvertAll(touches, t => new Touch { position = new Vector2(t.x, t.y), phase = t.phase });
        ScreenHost.Frame();
    }

    [Fact]
    public void Mouse_presses_inside_the_rect_and_releases_anywhere()
    {
        Open("Button");
        Mouse(300, 300, true);
        Assert.False(Fire1);
        // The rect covers (64, 64), while the earlier press at (300, 300) fell outside it and did
        // nothing.
        Mouse(64, 64, true);
        Assert.True(Fire1);
        Mouse(900, 700, false);
        Assert.False(Fire1);
    }

    [Fact]
    public void Touch_holds_while_any_touch_is_inside_and_a_finger_sliding_in_does_not_press()
    {
        Open("Button");
        Touches((64, 64, TouchPhase.Began));
        Assert.True(Fire1);
        Touches((300, 300, TouchPhase.Began), (70, 70, TouchPhase.Moved));
        Assert.True(Fire1);
        Touches((300, 300, TouchPhase.Moved));
        Assert.False(Fire1);
        // A finger that only moves into the rect does not press; a touch must begin inside it.
        Touches((64, 64, TouchPhase.Moved));
        Assert.False(Fire1);

        Touches((64, 64, TouchPhase.Began));
        Find("Button").SetActive(false);
        Assert.False(Fire1);
    }
}
