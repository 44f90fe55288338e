/*
 * Checks the level-selection pages, locks and paging, and that picking or buying levels goes
 * through Loading or the store.
 */
using UnityEngine;
using Xunit;

public class LevelSelectionTests : ScreenTest
{
    /// <summary>
    /// The page group slides left by 1080 per page, so page 2 sits at local x -2160.
    /// </summary>
    private static float Page => Find("Maingroup").transform.localPosition.x / -1080;

    private static bool Locked(int level) => Find("Level" + level + "Lock").activeSelf;

    [Fact]
    public void Opens_on_the_page_of_the_last_unlocked_level_with_its_locks()
    {
        Open("LevelSelection", "LevelsUnlocked=12");
        Assert.Equal(2, Page);
        Assert.True(Find("PrevBTN").activeSelf);
        Assert.True(Find("mImg_unlockLevels").activeSelf);
        Assert.False(Locked(12));
        Assert.True(Locked(13));

        Open("LevelSelection", "LevelsUnlocked=30");
        Assert.False(Find("NextBTN").activeSelf);
        Assert.False(Find("mImg_unlockLevels").activeSelf);
        Assert.False(Locked(30));

        Open("LevelSelection");
        Assert.False(Locked(1));
        Assert.True(Locked(2));
    }

    /// <summary>
    /// The cases fit four levels to a page: 4 ends page 0, 5 starts page 1, 29 and 30 share the
    /// last page 7, and 31, past the 30 levels, falls back to page 0.
    /// </summary>
    [Theory]
    [InlineData(4, 0)]
    [InlineData(5, 1)]
    [InlineData(28, 6)]
    [InlineData(29, 7)]
    [InlineData(30, 7)]
    [InlineData(31, 0)]
    public void The_opening_page_follows_the_unlocked_count(int unlocked, int page)
    {
        Open("LevelSelection", "LevelsUnlocked=" + unlocked);
        Assert.Equal(page, Page);
    }

    [Fact]
    public void Paging_slides_a_page_and_ignores_clicks_during_the_slide()
    {
        Open("LevelSelection");
        ScreenHost.Act("OnButtonClick:NextBTN");
        ScreenHost.Play(0.2f);
        // This second Next comes mid-slide and is ignored, so the group ends on page 1, not 2.
        ScreenHost.Act("OnButtonClick:NextBTN");
        ScreenHost.Play(0.6f);
        Assert.Equal(1, Page);
        Assert.True(Find("PrevBTN").activeSelf);
        ScreenHost.Act("OnButtonClick:PreviousBTN");
        ScreenHost.Play(0.6f);
        Assert.Equal(0, Page);
        Assert.False(Find("PrevBTN").activeSelf);

        Open("LevelSelection", "LevelsUnlocked=25");
        // With 25 unlocked the screen opens on page 6, so one Next reaches the last page and hides
        // NextBTN.
        ScreenHost.Act("OnButtonClick:NextBTN");
        ScreenHost.Play(0.6f);
        Assert.Equal(7, Page);
        Assert.False(Find("NextBTN").activeSelf);
    }

    [Fact]
    public void Unlocked_levels_load_through_Loading_and_locked_ones_do_nothing()
    {
        Open("LevelSelection");
        ScreenHost.Act("OnButtonClick:Level2");
        ScreenHost.Play(1);
        // Level 2 is locked, so even after a second nothing has ended.
        Assert.False(ScreenHost.ended);
        ScreenHost.Act("OnButtonClick:Level1");
        ScreenHost.Play(1);
        Assert.Contains("Loads scene Loading\nWould load scene Level1", Log);

        Open("LevelSelection");
        // Back goes straight to SharkSelection within one frame, without Loading.
        ScreenHost.Act("OnButtonClick:BackBTN");
        ScreenHost.Frame();
        Assert.Contains("Would load scene SharkSelection", Log);
    }

    [Fact]
    public void Unlocking_levels_here_asks_the_store_and_a_paid_purchase_opens_every_lock()
    {
        Open("LevelSelection", "LevelsUnlocked=3");
        ScreenHost.Act("InAppIput:unlocklevels");
        Assert.Contains("Store: unlocklevels not paid", Log);
        Assert.True(Locked(4));

        // Only after PayForTest does the store report the purchase as paid.
        Purchaser.Instance.PayForTest();
        ScreenHost.Act("InAppIput:unlocklevels");
        Assert.Equal(30, PlayerPrefs.GetInt("LevelsUnlocked"));
        Assert.False(Find("mImg_unlockLevels").activeSelf);
        Assert.False(Locked(30));
    }
}
