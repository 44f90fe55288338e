// Stand-in for the ad service (ads are not rebuilt here): interstitials and dialogs are logged,
// and a rewarded video counts as watched and pays its reward.
using System.Collections;
using UnityEngine;

public class AdsManager : MonoBehaviour
{
    public static AdsManager _instance;
    public static AdsManager Instance
    {
        get
        {
            if (_instance == null)
                _instance = FindObjectOfType(typeof(AdsManager)) as AdsManager;
            return _instance;
        }
    }

    // Store products in the order InAppsButtonHandler documents: 0 levels, 1 sharks, 2 all, 3 to 8
    // packs 1 to 6.
    public InAppProduct[] productIds =
    {
        new InAppProduct("unlocklevels"), new InAppProduct("unlocksharks"), new InAppProduct("unlockall"),
        new InAppProduct("pack1"), new InAppProduct("pack2"), new InAppProduct("pack3"),
        new InAppProduct("pack4"), new InAppProduct("pack5"), new InAppProduct("pack6")
    };

    public float levelFailAdDelay = 1f;
    public float levelCompleteAdDelay = 1f;
    public int videoReward = 100;

    public bool IsRated => PlayerPrefs.GetString("RatedAlready") == "Done";
    public bool IsShared => PlayerPrefs.GetString("SharedAlready") == "Done";

    public void SetStatusWithDelay(ReachedPage page, float delay, int value)
    {
        StartCoroutine(ShowInterstitial(page, delay));
    }

    private IEnumerator ShowInterstitial(ReachedPage page, float delay)
    {
        yield return new WaitForSeconds(delay);
        Debug.Log("Interstitial ad on " + page);
    }

    /// <summary>Coins adds videoReward to TotalScore and updates the popup's coin label;
    /// Multiplier doubles the level's score through LevelComplete.</summary>
    public void ShowRewardedVideo(RewardType reward)
    {
        Debug.Log("Rewarded video watched: " + reward);
        if (reward == RewardType.Multiplier)
        {
            LevelComplete.Instance.CashMultiplier();
            return;
        }
        PlayerPrefs.SetInt("TotalScore", PlayerPrefs.GetInt("TotalScore") + videoReward);
        if (LevelComplete.Instance)
            LevelComplete.Instance.UpdateMoney();
        else if (LevelFail.intance)
            LevelFail.intance.UpdateMoney();
    }

    public void ShowMoreGames()
    {
        Debug.Log("More games page");
    }

    public void ShowRateDialog(int level)
    {
        Debug.Log("Rate dialog for level " + level);
    }

    public void ShowShareDialog(int level)
    {
        Debug.Log("Share dialog for level " + level);
    }
}
