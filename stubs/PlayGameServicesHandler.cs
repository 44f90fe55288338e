// Stand-in for the sign-in, achievements and leaderboard service (not rebuilt here): logs what
// would be sent.
using System;
using UnityEngine;

public class PlayGameServicesHandler
{
    public static readonly PlayGameServicesHandler Instance = new PlayGameServicesHandler();

    public void UnlockAchievement(int achievement)
    {
        Debug.Log("Achievement " + achievement + " unlocked");
    }

    public void PushScoreToLeaderBoard(long score, Action<bool> callback)
    {
        Debug.Log("Leaderboard score " + score);
    }
}
