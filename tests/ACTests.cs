/*
 * Drives build index 11 through the engine host and checks what the game code does with the
 * objects ACScene builds. Each fact starts the scene through Begin, which first queues a saved
 * game naming the marker to start at. It then moves the player with point-and-click walks, runs
 * frames or fires actions directly, and reads the result back through GameObject.Find. The chase
 * and flee facts differ only in global integer 1, which is 2 in one and 5 in the other. The dog's
 * foodChainLevel in ACScene is 3.
 */
using AC;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ACTests : GameTest
{
    /// <summary>
    /// The saveState is added before Engine.Start so that scene start can read
    /// destinationPlayerIndex; the single Step then runs the start-up code before any assertion.
    /// </summary>
    static void Begin(int marker = 0)
    {
        SaveLoad.savedGames.Add(new saveState { destinationPlayerIndex = marker });
        Engine.Start(11);
        Engine.Step();
    }

    static GameObject Find(string name) => GameObject.Find(name);
    static controller3DAI Dog => Find("dog").GetComponent<controller3DAI>();

    /// <summary>
    /// Steps the engine for at most 10 seconds of engine time, one deltaTime per step, stopping as
    /// soon as the predicate holds. The final assertion fails the fact if the walk times out.
    /// </summary>
    static void WalkUntil(Vector3 point, System.Func<bool> reached)
    {
        KickStarter.player.MoveToPoint(point);
        for (float t = 0; t < 10f && !reached(); t += Engine.deltaTime) Engine.Step();
        Assert.True(reached());
    }

    [Fact]
    public void SceneStartPlacesThePlayerAtTheSavedMarkerAndScalesTheStartCamera()
    {
        // Set before Begin because ACScene.Build copies Host.aspect into the start cameras when
        // the scene is built.
        Host.aspect = 4f / 3f;
        Begin(1);
        Assert.Equal(InputMethod.TouchScreen, KickStarter.settingsManager.inputMethod);
        Assert.Equal(MovementMethod.PointAndClick, KickStarter.settingsManager.movementMethod);
        Assert.Equal(CameraPerspective.ThreeD, KickStarter.settingsManager.cameraPerspective);
        Player player = KickStarter.player;
        Assert.Equal(0, player.ID);
        // Marker 1 sits at x = 1 × 4 with scale 2 and a 90° yaw, so the player takes that marker's
        // position and scale, not the (-20, 0, 0) it was instantiated at.
        Assert.Equal(new Vector3(4f, 0f, 0f), player.transform.position);
        Assert.Equal(new Vector3(2f, 2f, 2f), player.transform.localScale);
        Assert.Equal(new Vector3(45f, 0f, 0f), player.spriteChild.eulerAngles);
        Assert.Equal(new Vector3(10f, 10f, 10f), player.spriteChild.localScale);
        Assert.Same(Find("PlayerStart1").GetComponent<PlayerStart>(), KickStarter.sceneSettings.defaultPlayerStart);
        Assert.Same(Find("StartCamera1").GetComponent<_Camera>(), KickStarter.mainCamera.attachedCamera);
        // 5 × 1.125 × 1.125 = 6.328125 at aspect 4/3, compared to four decimal places. At 16/9 the
        // second half expects the size to stay at 5.
        Assert.Equal(5f * 1.125f * 1.125f, Find("StartCamera0").GetComponent<Camera>().orthographicSize, 4);

        // A second start in the same fact, now 2D and widescreen, is expected to pick the player
        // with ID 1 and marker 1's 90° yaw.
        ACScene.isScene3D = false;
        Host.aspect = 16f / 9f;
        Begin(1);
        Assert.Equal(CameraPerspective.TwoD, KickStarter.settingsManager.cameraPerspective);
        Assert.Equal(1, KickStarter.player.ID);
        Assert.Equal(90f, KickStarter.player.transform.eulerAngles.y);
        Assert.Equal(5f, Find("StartCamera0").GetComponent<Camera>().orthographicSize);
    }

    [Fact]
    public void DogChasesALowerRankedPlayerAndTheKillRewindsToTheStart()
    {
        GlobalVariables.SetIntegerValue(1, 2);
        Begin();
        // Half a second of patrol is enough for the dog to move off z = 0 toward its path's second
        // node at z = 6.
        Host.Frames(0.5f);
        Assert.True(Find("dog").transform.position.z > 0f);
        // (9, 0, 0) is one unit short of the dog's start at x = 10, inside its vision sensor's
        // reach.
        WalkUntil(new Vector3(9f, 0f, 0f), () => Dog.visionSensorTriggered);
        Assert.Null(Find("dog").GetComponent<NPC>().activePath);
        // Walking to its own position keeps the player still. The loop waits for the dog's kill to
        // turn KickStarter off.
        WalkUntil(KickStarter.player.transform.position, () => !KickStarter.isOn);
        Animator cutscenes = Find("cutsceneOverlay").GetComponent<Animator>();
        Assert.True(cutscenes.GetBool("select_DogKillVisitor"));
        Assert.True(Find("cutsceneOverlay").GetComponent<initializeMainMenu>().toggleAspectRatio);
        Assert.NotNull(Find("greyOut"));
        // The grey-out and the overlay are expected at sibling indices 4 and 5 of Canvas, with the
        // overlay on top.
        Assert.Equal("greyOut", Find("Canvas").transform.GetChild(4).name);
        Assert.Equal("cutsceneOverlay", Find("Canvas").transform.GetChild(5).name);
        // 1.05 s runs just past the 1 s DogKillVisitor clip, after which the Rewind cutscene is
        // expected with the overlay's aspect toggle off.
        Host.Frames(1.05f);
        Assert.True(cutscenes.GetBool("select_Rewind"));
        Assert.False(Find("cutsceneOverlay").GetComponent<initializeMainMenu>().toggleAspectRatio);
        Assert.Equal("JuicySplat", Find("SFXSound").GetComponent<AudioSource>().clip.name);
        // 2.5 s is the Rewind clip's length. Afterwards control, the dog's path and the player's
        // position at the origin are expected back.
        Host.Frames(2.5f);
        Assert.True(KickStarter.isOn);
        Assert.Null(Find("greyOut"));
        Assert.Equal(Vector3.zero, KickStarter.player.transform.position);
        Assert.False(Dog.visionSensorTriggered);
        Assert.NotNull(Find("dog").GetComponent<NPC>().activePath);
    }

    [Fact]
    public void DogFleesAHigherRankedPlayerAndResumesItsPathWhenHeLeaves()
    {
        GlobalVariables.SetIntegerValue(1, 5);
        Begin();
        WalkUntil(new Vector3(9f, 0f, 0f), () => Dog.visionSensorTriggered);
        float x = Find("dog").transform.position.x;
        Host.Frames(0.5f);
        // The player approaches from negative x, so fleeing shows as the dog's x growing.
        Assert.True(Find("dog").transform.position.x > x);
        Assert.True(KickStarter.isOn);
        WalkUntil(new Vector3(-5f, 0f, 0f), () => !Dog.visionSensorTriggered);
        Assert.NotNull(Find("dog").GetComponent<NPC>().activePath);
    }

    [Fact]
    public void SensorsAndRenderersFollowTheirSpritesAndDepth()
    {
        Begin();
        Host.Frames(1f);
        CapsuleCollider mouth = Find("collisionSensor").GetComponent<CapsuleCollider>();
        Assert.Equal(2f, mouth.height);
        Assert.Equal(0.5f, mouth.radius);
        Assert.True(mouth.isTrigger);
        Assert.Equal(2f, Find("dogSprite").GetComponent<CapsuleCollider>().height);
        Transform cone = Find("visionRenderer").transform;
        Assert.Equal(Find("visionSensor").transform.position, cone.position);
        Assert.Equal(new Vector3(20f, 1f, 20f), cone.localScale);
        // With the dog at z = 2.5 this gives ceil(-2.5) = -2, the same order expected for the rock
        // at z = 2.5.
        Assert.Equal(Mathf.CeilToInt(-Find("dog").transform.position.z), Find("dogSprite").GetComponent<SpriteRenderer>().sortingOrder);
        Assert.Equal(-2, Find("rock").GetComponent<SpriteRenderer>().sortingOrder);
    }

    [Fact]
    public void WalkingIntoTheExitStoresTheMarkerAndLoadsItsScene()
    {
        Begin();
        // The exit's trigger at x = -10 leads to build index 4, named SceneDonations. Its marker
        // index 1 is expected in global integer 0.
        WalkUntil(new Vector3(-10f, 0f, 0f), () => ActiveScene == "SceneDonations");
        Assert.Equal(1, GlobalVariables.GetIntegerValue(0));
    }

    [Fact]
    public void CutsceneByIndexFiresItsParameterAndReturnsTheClipLength()
    {
        Begin();
        // Index 1 is the second clip set on the overlay's controller, Rewind, whose length 2.5 is
        // returned.
        Assert.Equal(2.5f, Find("cutsceneStateMachine").GetComponent<cutsceneStateMachine>().playCutscene(1));
        Assert.True(Find("cutsceneOverlay").GetComponent<Animator>().GetBool("Rewind"));
        Assert.Equal("cutsceneOverlay", Find("Canvas").transform.GetChild(5).name);
    }

    [Fact]
    public void ActionsSwitchTheCanvasesAndTheSceneThroughTheTransition()
    {
        Begin();
        new SettingsOn().Run();
        Assert.True(Find("Settings Screen").GetComponent<Canvas>().enabled);
        Assert.False(Find("Top Level Canvas").GetComponent<Canvas>().enabled);
        new ActionCustomSwitchSceneOnPress { destinationSceneIndex = 4, destinationMarkerIndex = 1 }.Run();
        // The action is expected to save first, writing the marker into savedGames.gd as XML,
        // before the Transition scene runs.
        Assert.Contains("<destinationPlayerIndex>1</destinationPlayerIndex>", SavedText("savedGames.gd"));
        PassTransition("SceneDonations");
    }

    [Fact]
    public void MenuImagesAreLaidOutByTheParentsSizeAndFollowTheAspectToggle()
    {
        Begin();
        RectTransform vcr = (RectTransform)Find("VCR").transform, slider = (RectTransform)Find("DonationSlider").transform,
            button = (RectTransform)Find("DonationButton").transform;
        // These values assume GameTest's 16/9 aspect. 1920 × 1080 is the size the VCR image takes
        // once its aspect toggle is off.
        Assert.Equal(new Vector3(-288f, 0f, 0f), vcr.anchoredPosition3D);
        Assert.Equal(new Vector2(1248f, 108f), vcr.sizeDelta);
        Assert.Equal(new Vector3(480f, -108f, 0f), slider.anchoredPosition3D);
        Assert.Equal(new Vector2(288f, 108f), slider.sizeDelta);
        Assert.Equal(new Vector3(480f, -216f, 0f), button.anchoredPosition3D);
        // Without a cutscene running, child 5 of Canvas is "fade" rather than cutsceneOverlay.
        Assert.Equal("fade", Find("Canvas").transform.GetChild(5).name);
        // Turning the slider's toggle on leaves its 288 × 108 size unchanged after a step.
        slider.GetComponent<initializeMainMenu>().toggleAspectRatio = true;
        Engine.Step();
        Assert.Equal(new Vector2(288f, 108f), slider.sizeDelta);
        Assert.Equal(AspectRatioFitter.AspectMode.FitInParent, Find("VCR").GetComponent<AspectRatioFitter>().aspectMode);
        Find("VCR").GetComponent<initializeMainMenu>().toggleAspectRatio = false;
        Engine.Step();
        Assert.Equal(new Vector2(1920f, 1080f), vcr.sizeDelta);
        Assert.False(Find("VCR").GetComponent<Image>().preserveAspect);
    }
}
