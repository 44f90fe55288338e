// Stand-in for the social network's like page (not rebuilt here): logs.
using UnityEngine;

public class SocialButtonEvents
{
    public static readonly SocialButtonEvents Instance = new SocialButtonEvents();

    public void BtnAct_LikeGame()
    {
        Debug.Log("Like page opened");
    }
}
