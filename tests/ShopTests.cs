/*
 * Checks the shop's price labels, which unlock buttons it hides, and what buying and a watched
 * video do to the prefs.
 */
using UnityEngine;
using Xunit;

public class ShopTests : ScreenTest
{
    /// <summary>
    /// Each label's visibility is read from the object named after it with Button appended.
    /// </summary>
    private static bool Shown(string label) => Find(label + "Button").activeSelf;

    [Fact]
    public void Labels_show_the_saved_price_of_their_product_or_Buy()
    {
        // Prices are saved under product ids, which differ in case from the label names; a product
        // with no saved price shows Buy.
        Open("Shop", "pack2=$0.99", "unlockall=$4.99");
        Assert.Equal("$0.99", Find("mtext_pack2").GetComponent<UnityEngine.UI.Text>().text);
        Assert.Equal("$4.99", Find("mtext_unlockAll").GetComponent<UnityEngine.UI.Text>().text);
        Assert.Equal("Buy", Find("mtext_pack1").GetComponent<UnityEngine.UI.Text>().text);
    }

    [Fact]
    public void Owned_unlocks_are_hidden_and_unlock_all_only_when_both_are_owned()
    {
        string[] sharks = { "CrocUStatus1=1", "CrocUStatus2=1", "CrocUStatus3=1", "CrocUStatus4=1", "CrocUStatus5=1" };
        // All five shark statuses owned hides the shark unlock, and levels count as owned at 30.
        Open("Shop", sharks);
        Assert.False(Shown("mtext_unlockSharks"));
        Assert.True(Shown("mtext_unlockLevels"));
        Assert.True(Shown("mtext_unlockAll"));

        Open("Shop", "LevelsUnlocked=30", "CrocUStatus1=1");
        Assert.False(Shown("mtext_unlockLevels"));
        Assert.True(Shown("mtext_unlockSharks"));
        Assert.True(Shown("mtext_unlockAll"));
    }

    [Fact]
    public void Buying_asks_the_store_which_answers_unpaid()
    {
        Open("Shop");
        ScreenHost.Act("InAppInput:pack6");
        ScreenHost.Act("InAppInput:unlockall");
        Assert.Contains("Store asked for pack6", Log);
        // Without PayForTest the store answers unpaid, so LevelsUnlocked is never written.
        Assert.Contains("Store: unlockall not paid, nothing unlocked", Log);
        Assert.False(PlayerPrefs.HasKey("LevelsUnlocked"));
        Assert.True(Shown("mtext_unlockAll"));
    }

    [Theory]
    [InlineData("unlocklevels", true, false)]
    [InlineData("unlocksharks", false, true)]
    [InlineData("unlockall", true, true)]
    public void A_paid_purchase_unlocks_its_product_and_hides_what_is_owned(string product, bool levels, bool sharks)
    {
        Open("Shop");
        Purchaser.Instance.PayForTest();
        ScreenHost.Act("InAppInput:" + product);
        Assert.Equal(levels ? 30 : 0, PlayerPrefs.GetInt("LevelsUnlocked"));
        // Only the fifth shark status is checked for the shark unlock.
        Assert.Equal(sharks ? 1 : 0, PlayerPrefs.GetInt("CrocUStatus5"));
        Assert.Equal(levels, !Shown("mtext_unlockLevels"));
        Assert.Equal(sharks, !Shown("mtext_unlockSharks"));
        // Unlock all is hidden only when both levels and sharks are owned.
        Assert.Equal(levels && sharks, !Shown("mtext_unlockAll"));
    }

    [Fact]
    public void A_watched_video_adds_its_reward_and_the_coin_label_shows_it()
    {
        // The watched-video reward is 100, so 5 becomes 105.
        Open("Shop", "TotalScore=5");
        ScreenHost.Act("InAppInput:watchvideo");
        Assert.Equal(105, PlayerPrefs.GetInt("TotalScore"));

        Open("LevelFail", "TotalScore=5");
        ScreenHost.Click("watchVideo");
        Assert.Equal("105", Text("playerMoney"));

        Open("LevelComplete", "Level=1", "LevelScore=0");
        // The total already includes what the start added, so the label is checked against it plus
        // 100.
        int total = PlayerPrefs.GetInt("TotalScore");
        ScreenHost.Click("WatchVideoBTN");
        Assert.Equal((total + 100).ToString(), Text("playerMoney"));
    }
}
