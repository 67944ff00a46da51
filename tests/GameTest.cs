// Shared set-up: a fresh engine, a fresh save folder and the game's static state back at its start,
// with the example's scenes and prefabs registered. The engine stand-in is global: tests run one at a time.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest : IDisposable
{
    protected readonly string saves;

    protected GameTest()
    {
        Engine.Reset();
        saves = Directory.CreateTempSubdirectory("game-test").FullName;
        Application.persistentDataPath = saves;
        SaveLoad.savedGames = new List<saveState>();
        SaveLoad.savedPersist = new savePersistant();
        initializeHints.hintTotal = 0;
        initializeHints.hintUnlock = initializeHints.hintAnimate = initializeHints.hintInitialize = false;
        initializeHints.previousHintProgress = initializeHints.currentHintProgress = -1;
        initializeHints.hintSequences.Clear();
        initializeHints.currentScene = default;
        initializeTransition.adTrigger = initializeTransition.adRemovalPaid = initializeTransition.adRemovalMenuClosed = false;
        controllerMenu.musicOn = controllerMenu.SFXOn = true;
        controllerDirectorsCut.unlockedDC = false;
        initializeInAppPurchases.purchasesRestored = false;
        interactFunctions.seqDest = string.Empty;
        PlayerPrefs.SetInt("FIRSTTIMEOPENING", 0);
        Host.aspect = 16f / 9f;
        ACScene.Register();
        Scenes.Register();
        MenuScenes.Register();
        StoryScenes.Register();
    }

    public void Dispose()
    {
        Engine.Reset();
        Directory.Delete(saves, true);
    }

    /// <summary>Waits through the Transition scene, closing the ad-removal offer when it is shown.</summary>
    protected static void PassTransition(string destination)
    {
        for (float t = 0; t < 10f && ActiveScene != destination; t += 0.5f)
        {
            if (GameObject.Find("noAds") != null) Host.Click("x");
            Host.Frames(0.5f);
        }
        Assert.Equal(destination, ActiveScene);
    }

    protected static string ActiveScene => SceneManager.GetActiveScene().name;
    protected static saveState Progress => SaveLoad.savedGames[0];
    protected string SavedText(string file) => File.ReadAllText(Path.Combine(saves, file));
}
