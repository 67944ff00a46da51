/*
 * Checks the main menu scene at build index 0: the fade overlay and button animations on load,
 * where each button leads, how Continue chooses between the saved scene and the end scene, and the
 * restore button, which is absent on the default platform and shown on the iPhone player. Tests
 * that need a stored slot write it with SaveLoad.Save and then clear the in-memory list, so any
 * later match can only have come back from the file. Each test clicks objects by name, advances
 * time with Host.Frames, and then reads the static Progress, SaveLoad and store state.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MainMenuTests : GameTest
{
    /// <summary>
    /// Starts build index 0 and runs three seconds of frames. That is the span the first test shows
    /// the fade overlay needs to drop below 0.05 alpha, so later clicks reach a menu that has
    /// finished its intro.
    /// </summary>
    void StartMainMenu()
    {
        Engine.Start(0);
        Host.Frames(3f);
    }

    [Fact]
    public void MainMenuLoadsTheSlotFadesInAndPlacesTheGear()
    {
        // The slot differs from the defaults in scene index and pipesDone. Clearing the list after
        // saving means the Progress.pipesDone check passes only if the menu reloads the file on
        // start.
        SaveLoad.savedGames.Add(new saveState { destinationSceneIndex = 8, pipesDone = true });
        SaveLoad.Save();
        SaveLoad.savedGames.Clear();
        Engine.Start(0);
        // One step after start the overlay is fully opaque, and three seconds later its alpha is
        // under 0.05, so it fades from 1 toward 0 over that span.
        Engine.Step();
        Image overlay = GameObject.Find("Canvas").transform.Find("fade").GetComponent<Image>();
        Assert.Equal(1f, overlay.color.a);
        Host.Frames(3f);
        Assert.True(overlay.color.a < 0.05f);
        Assert.True(Progress.pipesDone);
        foreach (string button in new[] { "PlayButton", "ContinueButton", "DonationsButton", "PlayMoreButton" })
            Assert.Equal("generalFadeIn", GameObject.Find(button).GetComponent<Animator>().stateName);
        // The gear is the first child of the instantiated Settings prefab, and on the main menu it
        // sits at (7.5, 4, 0).
        Assert.Equal(new Vector3(7.5f, 4f, 0f), GameObject.Find("Settings(Clone)").transform.GetChild(0).position);
    }

    [Fact]
    public void PlayButtonStartsFreshProgressInS1()
    {
        // The stored slot has branchBroke set and points at index 8. After Play, the cleared flag
        // and a saved index of 5 show that Play discards the slot instead of continuing it.
        SaveLoad.savedGames.Add(new saveState { branchBroke = true, destinationSceneIndex = 8 });
        SaveLoad.Save();
        SaveLoad.savedGames.Clear();
        StartMainMenu();
        Host.Click("PlayButton");
        // Half a second after the click the menu is still active, and by two and a half seconds S1
        // is, so the scene change waits for the fade out.
        Host.Frames(0.5f);
        Assert.Equal("mainMenu", ActiveScene);
        Host.Frames(2f);
        Assert.Equal("S1", ActiveScene);
        Assert.False(Progress.branchBroke);
        // Play writes the fresh state to disk straight away, with S1 at build index 5.
        Assert.Contains("<destinationSceneIndex>5</destinationSceneIndex>", SavedText("savedGames.gd"));
        Assert.Contains("<branchBroke>false</branchBroke>", SavedText("savedGames.gd"));
    }

    [Fact]
    public void ContinueGoesToTheSavedSceneOrToTheEndWhenOneEndingStands()
    {
        // This slot stays in memory after saving. Continue with index 7 and pipesDone set opens
        // S2-Pipes and keeps the flag.
        SaveLoad.savedGames.Add(new saveState { destinationSceneIndex = 7, pipesDone = true });
        SaveLoad.Save();
        StartMainMenu();
        Host.Click("ContinueButton");
        Host.Frames(2f);
        Assert.Equal("S2-Pipes", ActiveScene);
        Assert.True(Progress.pipesDone);

        // The same index 7 with humanKilled set sends Continue to EndScene instead, because an
        // ending has been reached.
        SaveLoad.savedGames[0] = new saveState { destinationSceneIndex = 7, humanKilled = true };
        SaveLoad.Save();
        StartMainMenu();
        Host.Click("ContinueButton");
        Host.Frames(2f);
        Assert.Equal("EndScene", ActiveScene);
    }

    [Fact]
    public void MenuButtonsFadeThroughTheTransitionToTheirScenes()
    {
        StartMainMenu();
        Host.Click("DirectorsCutButton");
        Host.Frames(1.5f);
        Assert.Equal("SceneDirectorsCutMenu", ActiveScene);
        // The directors' cut menu is not on initializeSceneParts' list of scenes without ads.
        Host.Click("scene5");
        // Leaving the directors' cut menu for S5 passes through the transition, and so does the
        // Donations button below. The directors' cut and main menu buttons reach their scenes
        // within 1.5 seconds.
        PassTransition("S5");

        StartMainMenu();
        Host.Click("DonationsButton");
        PassTransition("SceneDonations");
        Host.Click("MainMenuButton");
        Host.Frames(1.5f);
        Assert.Equal("mainMenu", ActiveScene);
    }

    [Fact]
    public void RestoreIsHiddenOffApplePlatforms()
    {
        StartMainMenu();
        // GameObject.Find returns null here, so no active RestoreButton exists on the default
        // platform.
        Assert.Null(GameObject.Find("RestoreButton"));
    }

    [Fact]
    public void RestoreOnAppleAsksTheStoreThenShowsTheRestoredButton()
    {
        // The platform is set before Engine.Start so that the menu is built as the iPhone player.
        Application.platform = RuntimePlatform.IPhonePlayer;
        StartMainMenu();
        Host.Click("RestoreButton");
        // With nothing owned, restoring still sets purchasesRestored and swaps RestoreButton for
        // RestoredButton, but hints stay locked.
        Host.Frames(0.2f);
        Assert.True(initializeInAppPurchases.purchasesRestored);
        Assert.Null(GameObject.Find("RestoreButton"));
        Assert.Equal("generalFadeIn", GameObject.Find("RestoredButton").GetComponent<Animator>().stateName);
        Assert.False(initializeHints.hintUnlock);

        // An owned unlimited-hints product comes back through the purchase path, unlocked with the
        // unlimited total, and the restored button still replaces RestoreButton.
        Billing.Store.MarkBought(initializeInAppPurchases.productHintsAll);
        StartMainMenu();
        Host.Click("RestoreButton");
        Host.Frames(0.2f);
        Assert.True(initializeInAppPurchases.purchasesRestored);
        Assert.Null(GameObject.Find("RestoreButton"));
        Assert.NotNull(GameObject.Find("RestoredButton"));
        Assert.True(initializeHints.hintUnlock);
        // The unlimited total is 1000000000, and the unlock is persisted in savedPersist.gd, not
        // in the game slot file.
        Assert.Equal(1000000000, initializeHints.hintTotal);
        Assert.Contains("<hintUnlocked>true</hintUnlocked>", SavedText("savedPersist.gd"));
    }
}
