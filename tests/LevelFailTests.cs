/*
 * Checks the level-fail screen's sizes and delayed start at a chosen screen size, its buttons, and
 * that overlapping buttons act once per tap.
 */
using UnityEngine;
using Xunit;

public class LevelFailTests : ScreenTest
{
    [Fact]
    public void Starts_sized_for_the_screen_with_its_coin_label_entry_and_ad()
    {
        // Screen is shared static state, so the finally block restores the stub's 1280 by 800 for
        // later tests.
        Screen.width = 1920;
        Screen.height = 1080;
        try
        {
            ScreenHost.Open("LevelFail", "TotalScore=40");
            // Half a second in, the coin label and the interstitial ad are not out yet.
            ScreenHost.Play(0.5f);
            Assert.False(Find("playerMoney").activeSelf);
            Assert.DoesNotContain("Interstitial", Log);
            var board = Find("Board").GetComponent<GUITexture>().pixelInset;
            var retry = Find("RetryButton").GetComponent<GUITexture>().pixelInset;
            Assert.Equal((1207.5f, 891f, 192f, 192f), (board.width, board.height, retry.width, retry.height));
        }
        finally
        {
            Screen.width = 1280;
            Screen.height = 800;
        }
        // Another 1.5 seconds makes two in all, after which the label, the half-faded board and
        // the placed buttons are checked.
        ScreenHost.Play(1.5f);
        Assert.True(Find("playerMoney").activeSelf);
        Assert.Equal("40", Text("playerMoney"));
        Assert.Equal(0.5f, Find("Board").GetComponent<GUITexture>().color.a);
        Assert.Equal(new Vector3(0.26f, 0.29f, 1), Find("Home").transform.position);
        Assert.Equal(new Vector3(0.42f, 0.41f, 1), Find("RetryButton").transform.position);
        Assert.Contains("Interstitial ad on LevelFail", Log);
        Assert.Contains("Sign-in button shown", Log);
    }

    [Fact]
    public void Buttons_show_more_games_or_leave_through_Loading()
    {
        Open("LevelFail");
        // Mgames only logs its page, while Home and Retry leave through Loading.
        ScreenHost.Click("Mgames");
        Assert.Contains("More games page", Log);
        ScreenHost.Click("Home");
        ScreenHost.Play(1);
        Assert.Contains("Loads scene Loading\nWould load scene MenuPage", Log);

        Open("LevelFail");
        ScreenHost.Click("RetryButton");
        ScreenHost.Play(1);
        Assert.Contains("Loads scene Loading\nWould load scene SharkSelection", Log);
    }

    [Fact]
    public void One_tap_triggers_at_most_one_button()
    {
        Open("LevelFail");
        // Mgames is stacked on RetryButton so one click lands on both; only the retry acts.
        Find("Mgames").transform.position = Find("RetryButton").transform.position;
        ScreenHost.Click("RetryButton");
        ScreenHost.Play(1);
        Assert.DoesNotContain("More games page", Log);
        Assert.Contains("Would load scene SharkSelection", Log);
    }
}
