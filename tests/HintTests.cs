/*
 * Checks the hint economy, purchases, the ad-removal offer and the settings menus across scenes 1,
 * 6 and 8. Hints can be spent from the bulb, bought from the board or store, and changed with the
 * W and S keys. Most facts begin through Begin, which writes the hint count into both the static
 * and the persisted save, so clicks and menu presses can be checked against initializeHints and
 * against savedPersist.gd. Purchases only take effect after Billing.Store.MarkBought, so each
 * purchase fact presses once before and once after marking the product. Menu buttons are pressed
 * directly through controllerMenu.accessMenuSettings instead of clicks.
 */
using System.IO;
using AC;
using UnityEngine;
using Xunit;

public class HintTests : GameTest
{
    /// <summary>
    /// Clears the saved games before adding a fresh state so that Progress reads this start's
    /// state, even when one fact calls Begin twice. It then runs one second of frames in scene 6.
    /// </summary>
    static void Begin(int hints, bool unlocked = false)
    {
        SaveLoad.savedPersist.hintTotal = initializeHints.hintTotal = hints;
        initializeHints.hintUnlock = unlocked;
        SaveLoad.savedGames.Clear();
        SaveLoad.savedGames.Add(new saveState());
        Engine.Start(6);
        Host.Frames(1f);
    }

    /// <summary>
    /// The bulb's animator bools are named by the hint count as text, such as "2", "1", "3", or
    /// "inf" when unlocked.
    /// </summary>
    static Animator Bulb => GameObject.Find("hintMenus(Clone)").transform.Find("bulb").GetComponent<Animator>();
    static Animator Stars => GameObject.Find("hintStars0").GetComponent<Animator>();
    static bool Locked(string hotspot) => !GameObject.Find(hotspot).GetComponent<BoxCollider>().enabled;
    /// <summary>
    /// Builds a MenuButton carrying only the title and passes element index 0, bypassing the menu's
    /// own click handling.
    /// </summary>
    static void Press(string menu, string button) => controllerMenu.accessMenuSettings(PlayerMenus.GetMenuWithName(menu), new MenuButton { title = button }, 0);
    static Menu Menu(string title) => PlayerMenus.GetMenuWithName(title);

    [Fact]
    public void BulbSpendsAHintThatSparklesOnTheHotspotUntilTheStepIsSolved()
    {
        Begin(2);
        Assert.True(Bulb.GetBool("2"));
        Host.Click("bulb");
        Assert.Equal(1, initializeHints.hintTotal);
        Assert.True(Bulb.GetBool("1"));
        Assert.True(Stars.GetBool("PlayStars"));
        Assert.Equal(GameObject.Find("door").transform.position, Stars.transform.position);
        // A second click while a hint is active is expected not to spend another: the total stays
        // 1.
        Host.Click("bulb");
        Assert.Equal(1, initializeHints.hintTotal);
        // Solving the step at the door ends the hint and stops the stars. The reduced total of 1
        // is expected in the persisted file.
        Host.Click("door");
        Host.Frames(1f);
        Assert.False(Progress.hintActive);
        Assert.False(Stars.GetBool("PlayStars"));
        Assert.Contains("<hintTotal>1</hintTotal>", SavedText("savedPersist.gd"));
    }

    [Fact]
    public void UnlockedHintsAreNotSpentAndNoHintsOpensTheBoard()
    {
        // With hints unlocked, the bulb activates a hint while the total of 5 stays.
        Begin(5, true);
        Host.Click("bulb");
        Assert.Equal(5, initializeHints.hintTotal);
        Assert.True(Progress.hintActive);

        // With zero hints the bulb opens the hintboard instead, and the door's collider is
        // disabled until the board closes with "x".
        Begin(0);
        Host.Click("bulb");
        Assert.NotNull(GameObject.Find("hintboard"));
        Assert.True(Locked("door"));
        Assert.False(Progress.hintActive);
        Host.Click("x");
        Assert.Null(GameObject.Find("hintboard"));
        Assert.False(Locked("door"));
    }

    [Fact]
    public void PurchasesGrantOnlyWhatTheStoreAnswersAsPaid()
    {
        // The store has not marked the product bought, so the board closes and the total stays 0.
        Begin(0);
        Host.Click("bulb");
        Host.Click("hintboard3");
        Host.Frames(0.2f);
        Assert.Null(GameObject.Find("hintboard"));
        Assert.Equal(0, initializeHints.hintTotal);

        Billing.Store.MarkBought(initializeInAppPurchases.productHints3);
        Host.Click("bulb");
        Host.Click("hintboard3");
        Host.Frames(0.2f);
        Assert.Equal(3, initializeHints.hintTotal);
        Assert.True(Bulb.GetBool("3"));
        Assert.Contains("<hintTotal>3</hintTotal>", SavedText("savedPersist.gd"));

        // Unlimited hints follow the same rule: the first press is refused and the press after
        // MarkBought sets the unlock, the "inf" bulb and the persisted flag.
        Press("TheVisitor_HintsMenu1", "UnlimitedHints");
        Host.Frames(0.2f);
        Assert.False(initializeHints.hintUnlock);
        Billing.Store.MarkBought(initializeInAppPurchases.productHintsAll);
        Press("TheVisitor_HintsMenu1", "UnlimitedHints");
        Host.Frames(0.2f);
        Assert.True(initializeHints.hintUnlock);
        Assert.True(Bulb.GetBool("inf"));
        Assert.Contains("<hintUnlocked>true</hintUnlocked>", SavedText("savedPersist.gd"));
    }

    [Fact]
    public void AdRemovalIsGrantedOnlyWhenPaidAndTheOfferClosesEitherWay()
    {
        // Scene 1 is the Transition scene. The saved destination index 4 is where it continues
        // after the offer, here without the purchase.
        SaveLoad.savedGames.Add(new saveState { destinationSceneIndex = 4 });
        initializeTransition.adTrigger = true;
        Engine.Start(1);
        Host.Click("turnoff");
        Host.Frames(0.2f);
        Assert.Equal("SceneDonations", ActiveScene);
        Assert.False(initializeTransition.adRemovalPaid);

        Billing.Store.MarkBought(initializeInAppPurchases.productRemoveAds);
        initializeTransition.adTrigger = true;
        Engine.Start(1);
        Host.Click("turnoff");
        Host.Frames(0.5f);
        Assert.True(initializeTransition.adRemovalPaid);
        Assert.Contains("<adRemovalPurchased>true</adRemovalPurchased>", SavedText("savedPersist.gd"));
        // Once removal is paid, a further transition reaches SceneDonations without any click.
        initializeTransition.adTrigger = true;
        Engine.Start(1);
        Host.Frames(0.2f);
        Assert.Equal("SceneDonations", ActiveScene);
    }

    [Fact]
    public void GearOpensTheSettingsAndTheMusicIconsMuteAndUnmute()
    {
        Begin(0);
        AudioSource music = GameObject.Find("BackgroundSound").GetComponent<AudioSource>();
        Host.Click("Gear");
        // While the settings menu is open, the door's collider is expected to be disabled.
        Assert.True(Locked("door"));
        Host.Click("note");
        Assert.True(music.mute);
        Assert.NotNull(GameObject.Find("noMusic"));
        Assert.Null(GameObject.Find("note"));
        Assert.Contains("<musicMute>true</musicMute>", SavedText("savedPersist.gd"));
        Host.Click("x");
        Assert.Null(GameObject.Find("SettingsMenu"));
        Assert.False(Locked("door"));
        Host.Click("Gear");
        Host.Click("noMusic");
        Assert.False(music.mute);
        Assert.Contains("<musicMute>false</musicMute>", SavedText("savedPersist.gd"));
    }

    [Fact]
    public void AcSettingsMenusFollowTheAudioTogglesAndReturnToMainMenu()
    {
        SaveLoad.savedGames.Add(new saveState());
        Engine.Start(8);
        Host.Frames(1f);
        // The four settings menus track the two toggles. Menu1 has both on, Music off leads to
        // Menu3, then SFX off to Menu4, then Music back on to Menu2, with SFX still off.
        Press("TheVisitor_InGame(Pause)", "Pause");
        Assert.True(Menu("TheVisitor_SettingsMenu1").IsOn());
        Press("TheVisitor_SettingsMenu1", "Music");
        Assert.False(controllerMenu.musicOn);
        Assert.True(Menu("TheVisitor_SettingsMenu3").IsOn() && !Menu("TheVisitor_SettingsMenu1").IsOn());
        Assert.True(GameObject.Find("BackgroundSound").GetComponent<AudioSource>().mute);
        Press("TheVisitor_SettingsMenu3", "SFX");
        Assert.True(Menu("TheVisitor_SettingsMenu4").IsOn());
        Assert.True(GameObject.Find("SFX").GetComponent<AudioSource>().mute);
        Press("TheVisitor_SettingsMenu4", "Music");
        Assert.True(Menu("TheVisitor_SettingsMenu2").IsOn());
        Assert.False(GameObject.Find("BackgroundSound").GetComponent<AudioSource>().mute);
        // Pause toggles the open settings menu off. The second Pause reopens it so CloseSettings
        // can be checked.
        Press("TheVisitor_InGame(Pause)", "Pause");
        Assert.False(Menu("TheVisitor_SettingsMenu2").IsOn());
        Press("TheVisitor_InGame(Pause)", "Pause");
        Press("TheVisitor_SettingsMenu2", "CloseSettings");
        Assert.False(Menu("TheVisitor_SettingsMenu2").IsOn());

        // Globals 0 and 51 are set nonzero so the return to the main menu can be seen resetting
        // both to 0.
        GlobalVariables.SetIntegerValue(0, 3);
        GlobalVariables.SetIntegerValue(51, 2);
        Menu("TheVisitor_InGame(Pause)").TurnOn();
        // Music off from Menu2 leaves both toggles off and Menu4 showing, which holds the
        // ReturnToMainMenu button.
        Press("TheVisitor_SettingsMenu2", "Music");
        Press("TheVisitor_SettingsMenu4", "ReturnToMainMenu");
        Assert.False(Menu("TheVisitor_InGame(Pause)").IsOn());
        Assert.Equal(0, GlobalVariables.GetIntegerValue(0) + GlobalVariables.GetIntegerValue(51));
        Engine.Step();
        Assert.Equal("S2", ActiveScene);
        // The next scene's sources take the settings that are off.
        Engine.Step();
        Assert.True(GameObject.Find("SFX").GetComponent<AudioSource>().mute);
        Assert.True(GameObject.Find("BackgroundSound").GetComponent<AudioSource>().mute);
    }

    [Fact]
    public void FirstLaunchGrantsAHintAndTheHintMenusSpendAndSwap()
    {
        // Deleting the PlayerPrefs file makes the start count as a first launch. One hint is
        // granted despite Begin(0), and the flag is written back as 0.
        File.Delete(Path.Combine(saves, "PlayerPrefs.txt"));
        Begin(0);
        Assert.Equal(1, initializeHints.hintTotal);
        Assert.Equal(0, PlayerPrefs.GetInt("FIRSTTIMEOPENING", 1));
        Menu("TheVisitor_InGame(1Hints)").TurnOn();
        // Spending the last hint swaps the 1Hints menu for the 0Hints one. While that hint is
        // active, the 0Hints button does not open the hints menu.
        Press("TheVisitor_InGame(1Hints)", "HintsButton");
        Assert.Equal(0, initializeHints.hintTotal);
        Assert.True(Menu("TheVisitor_InGame(0Hints)").IsOn() && !Menu("TheVisitor_InGame(1Hints)").IsOn());
        Assert.True(Progress.hintActive);
        Press("TheVisitor_InGame(0Hints)", "HintsButton");
        Assert.False(Menu("TheVisitor_HintsMenu1").IsOn());

        // W adds one hint and S removes one, each on the next step.
        Engine.KeyDown(KeyCode.W);
        Engine.Step();
        Assert.Equal(1, initializeHints.hintTotal);
        Engine.KeyDown(KeyCode.S);
        Engine.Step();
        Assert.Equal(0, initializeHints.hintTotal);
        Host.Click("door");
        Host.Frames(1f);
        // Once the door solves the step and no hint is active, the 0Hints button opens HintsMenu1.
        Press("TheVisitor_InGame(0Hints)", "HintsButton");
        Assert.True(Menu("TheVisitor_HintsMenu1").IsOn());
    }
}
