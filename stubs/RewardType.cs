// Stand-in for the ad service's reward kinds (ads are not rebuilt here).
public enum RewardType
{
    Coins,
    Multiplier
}
