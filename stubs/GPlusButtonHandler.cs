// Stand-in for the sign-in button of the games service (sign-in is not rebuilt here): logs.
using UnityEngine;

public class GPlusButtonHandler
{
    public static readonly GPlusButtonHandler Instance = new GPlusButtonHandler();

    public void Show()
    {
        Debug.Log("Sign-in button shown");
    }
}
