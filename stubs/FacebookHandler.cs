// Stand-in for the social network's share service (not rebuilt here): logs.
using UnityEngine;

public class FacebookHandler
{
    public static readonly FacebookHandler Instance = new FacebookHandler();

    public void Share()
    {
        Debug.Log("Share posted");
    }
}
