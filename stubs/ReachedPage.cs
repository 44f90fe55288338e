// Stand-in for the ad service's screens that show an interstitial (ads are not rebuilt here).
public enum ReachedPage
{
    LevelFail,
    LevelComplete
}
