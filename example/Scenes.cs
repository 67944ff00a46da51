// The scenes and prefabs the example plays, built in code as the scene data would: the names the game's
// code looks up, colliders for hotspots, blank placeholder art and placeholder clips whose sequences are
// the names the code plays, in an order that lets the chain of sequences go on.
using System.Collections.Generic;
using UnityEngine;
using static Host;

public static class Scenes
{
    public static void Register()
    {
        Engine.RegisterPrefab("hintMenus", HintMenus);
        Engine.RegisterPrefab("Settings", Settings);
        Engine.RegisterScene(0, "mainMenu", MainMenu);
        Engine.RegisterScene(1, "Transition", Transition);
        Engine.RegisterScene(5, "S1", S1);
        foreach (string title in acMenus) AC.PlayerMenus.menus.Add(new AC.Menu { title = title });
    }

    /// <summary>The menus AC's menu manager holds under the titles controllerMenu uses.</summary>
    static readonly string[] acMenus = { "TheVisitor_InGame(Pause)", "TheVisitor_SettingsMenu1", "TheVisitor_SettingsMenu2",
        "TheVisitor_SettingsMenu3", "TheVisitor_SettingsMenu4", "TheVisitor_InGame(0Hints)", "TheVisitor_InGame(1Hints)",
        "TheVisitor_InGame(2Hints)", "TheVisitor_InGame(3Hints)", "TheVisitor_InGame(UnlimitedHints)", "TheVisitor_HintsMenu1",
        "TheVisitor_AdRemovalMenu1" };

    static GameObject HintMenus()
    {
        GameObject root = Make("hintMenus");
        Animated(Clickable("bulb", 7.5f, 4f, root.transform));
        GameObject board = Make("hintboard", 0, 0, root.transform);
        Clickable("hintboard3", -2f, 0f, board.transform);
        Clickable("hintboardInf", 2f, 0f, board.transform);
        Clickable("x", 4f, 2.5f, board.transform);
        board.SetActive(false);
        return root;
    }

    static GameObject Settings()
    {
        GameObject root = Make("Settings");
        Clickable("Gear", -7.5f, 4f, root.transform);
        GameObject menu = Make("SettingsMenu", 0, 0, root.transform);
        Clickable("note", -2f, 0f, menu.transform);
        Clickable("noMusic", -2f, 0f, menu.transform).SetActive(false);
        Clickable("x", 4f, 2.5f, menu.transform);
        Clickable("toMainMenu", 2f, 0f, menu.transform);
        menu.SetActive(false);
        return root;
    }

    public static void MainMenu()
    {
        MainCamera();
        Canvas();
        GameObject sfx = Sounds();
        GameObject manager = Make("GameManager");
        initializeRootSettings root = manager.With<initializeRootSettings>();
        root.sceneParts = new List<GameObject>();
        root.SFX = sfx;
        manager.With<interactFunctions>();
        manager.With<initializeHints>();
        controllerMainMenu menu = manager.With<controllerMainMenu>();
        menu.playButton = Clickable("PlayButton", -5f, -2f);
        menu.continueButton = Clickable("ContinueButton", -3f, -2f);
        menu.donationsButton = Clickable("DonationsButton", -1f, -2f);
        menu.playMoreButton = Clickable("PlayMoreButton", 1f, -2f);
        menu.restoreButton = Clickable("RestoreButton", 3f, -2f);
        menu.restoredButton = Make("RestoredButton", 3f, -2f);
        foreach (GameObject button in new[] { menu.playButton, menu.continueButton, menu.donationsButton, menu.playMoreButton, menu.restoreButton, menu.restoredButton })
            Animated(button);
        menu.restoredButton.SetActive(false);
        Clickable("DirectorsCutButton", 5f, -2f);
        exceptionAppleRestore restore = manager.With<exceptionAppleRestore>();
        restore.restoreButton = menu.restoreButton;
        restore.restoredButton = menu.restoredButton;
    }

    public static void Transition()
    {
        MainCamera();
        GameObject noAds = Make("noAds");
        Clickable("turnoff", 0f, 0f, noAds.transform);
        Clickable("x", 4f, 2.5f, noAds.transform);
        noAds.SetActive(false);
        GameObject manager = Make("GameManager");
        manager.With<interactFunctions>();
        manager.With<initializeHints>();
        manager.With<controllerMenu>().noAds = noAds;
        manager.With<initializeTransition>();
    }

    public static void S1()
    {
        MainCamera();
        Canvas();
        GameObject sfx = Sounds("snap", "breakarm", "splash2", "cartoon008", "frogribbet", "WHIP", "bartgulpb", "Ballon", "SPLAT1",
            "treebreak2", "flapping", "splash", "a_la_peche", "cartoon053");
        GameObject branch = Clip(Clickable("branch", -5f, 1f), "O_Sway", "L_Idle", "N_BranchBreak", "L_Broken");
        GameObject wormJump = Clip(Make("wormJump", -5f, 2f), "O_Sway", "L_IdleWorm");
        GameObject frog = Clip(Clickable("frog", -2f, -2f), "L_Idle", "O_Wake", "N_Attack", "L_IdleFull", "L_Guts");
        GameObject plants = Clip(Clickable("plants", 1f, -3f), "O_Rustle", "L_Idle");
        GameObject bird = Clip(Clickable("bird", 3f, 1f), "L_IdleStump", "O_BirdLook", "L_StumpEmpty", "O_StumpShake", "N_StumpBreak", "L_StumpBroken");
        GameObject birdFly = Clip(Make("birdFly", 3f, 2f), "O_Rustle", "L_IdleFly");
        GameObject rod = Clip(Clickable("rod", 5f, -2f), "O_Drop", "L_Idle", "S_Pickup");
        GameObject rodLog = Clip(Clickable("rodLog", 0f, 0f), "O_Drop", "L_Idle", "S_Bite", "O_Bend", "N_JumpVisitor", "L_VisitorOn",
            "S_VisitorRod2", "S_VisitorRod3", "S_VisitorRod4", "N_VisitorRod5", "S_FlingVis");
        GameObject meteor = Clip(Clickable("meteor", -1f, 3f), "L_Hidden", "O_Resurface", "N_Init", "L_IdleFloating", "N_Plunge", "L_IdleFloating");
        GameObject fish = Clip(Make("fish", 0f, -1f), "L_Idle", "S_FishToRod", "S_FishToMeteor");
        foreach (GameObject hidden in new[] { wormJump, birdFly, rodLog }) hidden.tag = "disabled";

        // The intro slides ten panels left; ref 5 is the meteor that resurfaces, ref 9 the water.
        GameObject water = Clip(Make("introWater", 0f, -4f), "L_Still", "N_Animate", "L_Calm");
        List<GameObject> refs = new List<GameObject>();
        for (int i = 0; i < 10; i++) refs.Add(i == 5 ? meteor : i == 9 ? water : Make("introPanel" + i, 0f, 6f));
        foreach (GameObject r in refs) Animated(r);
        GameObject intro = Clip(Make("intro_meteor", 0f, 5f), "N_Animate", "N_BeginTransition", "L_Gone");
        intro.With<reference>().refs = refs;

        GameObject manager = Make("GameManager");
        initializeRootSettings root = manager.With<initializeRootSettings>();
        root.sceneParts = Parts(branch, wormJump, frog, plants, bird, birdFly, rod, rodLog, meteor, fish, water, intro);
        root.SFX = sfx;
        manager.With<interactFunctions>();
        initializeHints hints = manager.With<initializeHints>();
        hints.hintHotspots = Parts(branch, frog, plants, bird, rod, meteor, rodLog);
        hints.hintAnimations = Parts(Make("hintStars"));
        Animated(hints.hintAnimations[0]);
    }
}
