using Xunit;

public class MainMenuTests : GameTest
{
    [Fact]
    public void PlayButtonStartsFreshProgressInS1()
    {
        SaveLoad.savedGames.Add(new saveState { branchBroke = true, destinationSceneIndex = 8 });
        SaveLoad.Save();
        SaveLoad.savedGames.Clear();
        UnityEngine.Engine.Start(0);
        Host.Frames(3f);
        Host.Click("PlayButton");
        Host.Frames(0.5f);
        Assert.Equal("mainMenu", ActiveScene);
        Host.Frames(2f);
        Assert.Equal("S1", ActiveScene);
        Assert.False(Progress.branchBroke);
        Assert.Contains("<destinationSceneIndex>5</destinationSceneIndex>", SavedText("savedGames.gd"));
        Assert.Contains("<branchBroke>false</branchBroke>", SavedText("savedGames.gd"));
    }
}
