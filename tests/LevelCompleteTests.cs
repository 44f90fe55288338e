/*
 * Opens the level-complete screen with chosen prefs and checks what its start, its buttons and
 * leaving do to the saved scores, the labels and the logged service calls.
 */
using UnityEngine;
using Xunit;

public class LevelCompleteTests : ScreenTest
{
    [Fact]
    public void Start_adds_the_score_and_bonus_and_reports_them()
    {
        Open("LevelComplete", "Level=3", "LevelScore=100", "TotalScore=50", "LevelsUnlocked=30");
        // TotalScore starts at 50 and gains the level's 100, so whatever lies above 150 is the
        // bonus, which the test allows to be 120 or 150.
        int bonus = PlayerPrefs.GetInt("TotalScore") - 150;
        Assert.Contains(bonus, new[] { 120, 150 });
        Assert.Equal("100", Text("ScoreText"));
        Assert.Equal(bonus.ToString(), Text("BonusScore"));
        Assert.Equal((150 + bonus).ToString(), Text("TotalScore"));
        Assert.Equal((150 + bonus).ToString(), Text("playerMoney"));
        Assert.True(Find("playerMoney").activeSelf);
        // The best score is the level score plus the bonus, not the running total.
        Assert.Equal(100 + bonus, PlayerPrefs.GetInt("BestScore"));
        Assert.Contains("Leaderboard score " + (100 + bonus), Log);
        Assert.Contains("Achievement 9 unlocked", Log);
        Assert.Contains("Interstitial ad on LevelComplete", Log);
        // The rate dialog is logged on the line directly before the share dialog.
        Assert.Contains("Rate dialog for level 3\nShare dialog for level 3", Log);
        Assert.Contains("Sign-in button shown", Log);
        Assert.Equal(0.585f, Find("ScoreText").transform.position.x);
        Assert.Equal(new Vector3(0.455f, 0.3f, 10), Find("NextButton").transform.position);
    }

    [Theory]
    [InlineData(3, "Achievement 1 unlocked")]
    [InlineData(4, null)]
    [InlineData(0, null)]
    public void An_achievement_comes_with_each_third_unlocked_level(int unlocked, string achievement)
    {
        Open("LevelComplete", "LevelsUnlocked=" + unlocked);
        // With no expected achievement, no line containing "Achievement" may appear; the cases
        // give one only for a nonzero multiple of three.
        Assert.Equal(achievement != null, Log.Contains(achievement ?? "Achievement"));
    }

    [Fact]
    public void A_score_that_does_not_beat_the_best_is_not_pushed_and_done_dialogs_are_not_asked()
    {
        // Done marks for rating and sharing keep both dialogs from being asked at start.
        Open("LevelComplete", "Level=1", "BestScore=10000", "RatedAlready=Done", "SharedAlready=Done");
        Assert.Equal(10000, PlayerPrefs.GetInt("BestScore"));
        Assert.DoesNotContain("Leaderboard", Log);
        Assert.DoesNotContain("dialog", Log);
    }

    [Fact]
    public void Buttons_do_their_part()
    {
        string[] prefs = { "Level=3", "LevelScore=100", "RatedAlready=Done", "SharedAlready=Done" };
        Open("LevelComplete", prefs);
        int total = PlayerPrefs.GetInt("TotalScore");
        ScreenHost.Click("WatchVideoBTN2X");
        Assert.Equal(2 * total, PlayerPrefs.GetInt("TotalScore"));
        Assert.Equal((2 * total).ToString(), Text("TotalScore"));
        Assert.False(Find("WatchVideoBTN2X").activeSelf);
        // The button hid itself after the first click, so a second click does not double the total
        // again.
        ScreenHost.Click("WatchVideoBTN2X");
        Assert.Equal(2 * total, PlayerPrefs.GetInt("TotalScore"));
        ((LevelComplete)ScreenHost.script).showrating = true;
        ScreenHost.Click("RateMe_No");
        Assert.False(((LevelComplete)ScreenHost.script).showrating);
        ScreenHost.Click("Share");
        ScreenHost.Click("MGames");
        ScreenHost.Click("Like");
        ((LevelComplete)ScreenHost.script).CallRate();
        ((LevelComplete)ScreenHost.script).CallShare();
        Assert.Contains("Share posted", Log);
        Assert.Contains("More games page", Log);
        Assert.Contains("Like page opened", Log);
        // The Done prefs kept the start from asking, so these dialog lines come from the direct
        // CallRate and CallShare calls.
        Assert.Contains("Rate dialog for level 3\nShare dialog for level 3", Log);
        ScreenHost.Click("NextButton");
        // One second of play lets the transition finish before the scene loads are checked.
        ScreenHost.Play(1);
        Assert.Equal(4, PlayerPrefs.GetInt("Level"));
        Assert.Contains("Loads scene Loading\nWould load scene SharkSelection", Log);

        // Each exit is checked from a freshly opened screen with the same prefs.
        Open("LevelComplete", prefs);
        ScreenHost.Click("Home");
        ScreenHost.Play(1);
        Assert.Contains("Would load scene MenuPage", Log);

        Open("LevelComplete", prefs);
        ScreenHost.Click("Replay");
        ScreenHost.Play(1);
        // Replay leaves Level at 3, where Next raised it to 4.
        Assert.Equal(3, PlayerPrefs.GetInt("Level"));
        Assert.Contains("Loads scene Loading\nWould load scene SharkSelection", Log);
    }

    [Theory]
    [InlineData(1, 0)]
    [InlineData(3, 0)]
    [InlineData(2, 2)]
    public void Leaving_resets_SharkLevelPopup_1_and_3(int before, int after)
    {
        // Values 1 and 3 are cleared to 0 on leaving through Home; 2 is kept.
        Open("LevelComplete", "SharkLevelPopup=" + before);
        ScreenHost.Click("Home");
        ScreenHost.Play(1);
        Assert.Equal(after, PlayerPrefs.GetInt("SharkLevelPopup"));
    }
}
