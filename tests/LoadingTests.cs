/*
 * Loading reads GameHandler's loadLevelName on its next frame, so a name set after opening is the
 * one loaded.
 */
using Xunit;

public class LoadingTests : ScreenTest
{
    [Fact]
    public void Loading_opens_the_scene_named_in_GameHandler()
    {
        ScreenHost.Open("Loading");
        GameHandler.Instance.loadLevelName = "Level7";
        ScreenHost.Frame();
        Assert.Contains("Would load scene Level7", Log);
    }
}
