/*
 * Checks SaveLoad's files. Game progress goes to savedGames.gd and unlocks go to savedPersist.gd
 * as XML, and both come back through Load. StartNewGame resets progress but keeps unlocks,
 * resetScene keeps only the outcomes it names, and an unreadable file leaves memory unchanged.
 */
using System.Collections.Generic;
using System.IO;
using Xunit;

public class SaveLoadTests : GameTest
{
    [Fact]
    public void ProgressAndUnlocksGoToXmlFilesAndComeBack()
    {
        SaveLoad.savedGames.Add(new saveState { destinationSceneIndex = 8, pipesDone = true, bends = 3 });
        Progress.selectedFilmPanels[0] = "Inventory0022";
        initializeHints.hintTotal = 2;
        initializeHints.hintUnlock = true;
        controllerDirectorsCut.unlockedDC = true;
        initializeTransition.adRemovalPaid = true;
        // Saving the persistent data also writes the game slot, since the next line finds
        // pipesDone in savedGames.gd.
        SaveLoad.savedPersist.Save();
        Assert.Contains("<pipesDone>true</pipesDone>", SavedText("savedGames.gd"));
        Assert.Contains("<unlockedDC>true</unlockedDC>", SavedText("savedPersist.gd"));

        // Memory is replaced and the static flags cleared first, so the checks below pass only if
        // Load reads both files back.
        SaveLoad.savedGames = new List<saveState>();
        SaveLoad.savedPersist = new savePersistant();
        initializeHints.hintTotal = 0;
        initializeHints.hintUnlock = controllerDirectorsCut.unlockedDC = initializeTransition.adRemovalPaid = false;
        SaveLoad.Load();
        Assert.Equal(8, Progress.destinationSceneIndex);
        Assert.True(Progress.pipesDone);
        Assert.Equal(3, Progress.bends);
        // Only panel 0 was changed here, and panel 1 comes back as _Alpha.
        Assert.Equal(new[] { "Inventory0022", "_Alpha" }, Progress.selectedFilmPanels);
        Assert.Equal(2, initializeHints.hintTotal);
        Assert.True(initializeHints.hintUnlock && controllerDirectorsCut.unlockedDC && initializeTransition.adRemovalPaid);

        // StartNewGame leaves exactly one fresh slot with index 0, while the directors' cut unlock
        // survives because it lives in the persistent data.
        SaveLoad.StartNewGame();
        Assert.Single(SaveLoad.savedGames);
        Assert.False(Progress.pipesDone);
        Assert.Equal(0, Progress.destinationSceneIndex);
        Assert.True(controllerDirectorsCut.unlockedDC);
    }

    [Fact]
    public void ResetSceneKeepsTheOutcomesItNames()
    {
        saveState state = new saveState { destinationSceneIndex = 9, pipesDone = true, beenInEvent = true, humanKilled = true, alienElectrocuted = true,
            alienKilled = true, branchBroke = true, doorClosed = true, thermo = 3, bends = 4, hintActive = true };
        // resetScene keeps the destination and the five outcome flags, clears branchBroke,
        // doorClosed and hintActive, and sets thermo and bends back to 1, so 3 and 4 both become
        // 1.
        state.resetScene();
        Assert.True(state.pipesDone && state.beenInEvent && state.humanKilled && state.alienElectrocuted && state.alienKilled);
        Assert.Equal(9, state.destinationSceneIndex);
        Assert.False(state.branchBroke || state.doorClosed || state.hintActive);
        Assert.Equal(1, state.thermo);
        Assert.Equal(1, state.bends);
    }

    [Fact]
    public void UnreadableSaveIsLeftAsItWas()
    {
        // Load does not throw on text that is not XML and changes nothing, so the in-memory bends
        // of 2 reach Progress unchanged.
        File.WriteAllText(Path.Combine(saves, "savedGames.gd"), "not xml");
        SaveLoad.savedGames.Add(new saveState { bends = 2 });
        SaveLoad.Load();
        Assert.Equal(2, Progress.bends);
    }
}
