// An Adventure Creator scene as its scene data would hold it (build index 11): the KickStarter with its
// scene settings, two player prefabs (0 for 3D, 1 for 2D), markers with start cameras, a dog NPC on a path
// with its vision, proximity and collision sensors, a walk-in exit, the cutscene overlay, the canvases
// that SettingsOn switches, and the layout images that initializeMainMenu places.
using System.Collections.Generic;
using AC;
using UnityEngine;
using UnityEngine.UI;
using static Host;

public static class ACScene
{
    public static bool isScene3D = true;

    public static void Register()
    {
        // Reset on each Register because the static outlives a scene. Build reads it only when the
        // scene loads, so a test may change it in between.
        isScene3D = true;
        // The list index equals each prefab's ID: 0, then 1.
        KickStarter.settingsManager.players.Add(new PlayerPrefab { playerOb = PlayerPrefab(0), ID = 0 });
        KickStarter.settingsManager.players.Add(new PlayerPrefab { playerOb = PlayerPrefab(1), ID = 1 });
        Engine.RegisterScene(11, "ACScene", Build);
    }

    static Player PlayerPrefab(int id) => Engine.Asset(() =>
    {
        GameObject g = Make("Player" + id);
        g.With<CapsuleCollider>();
        Player player = g.With<Player>();
        player.ID = id;
        player.spriteChild = Make("sprite", 0f, 0f, g.transform).transform;
        return g;
    }).GetComponent<Player>();

    /// <summary>
    /// A capsule counts as its bounding box. Radius 5 gives a 10×10×10 box, since height 2 is less
    /// than the diameter, and radius 0.3 gives 0.6×2×0.6.
    /// </summary>
    static CapsuleCollider Sensor(string name, Transform parent, float radius)
    {
        CapsuleCollider c = Make(name, 0f, 0f, parent).With<CapsuleCollider>();
        c.radius = radius;
        c.isTrigger = true;
        return c;
    }

    static void Build()
    {
        GameObject camera = MainCamera();
        MainCamera acCamera = camera.With<MainCamera>();
        Canvas();
        List<Marker> markers = new List<Marker>();
        for (int i = 0; i < 2; i++)
        {
            GameObject marker = Make("PlayerStart" + i, i * 4f, 0f);
            marker.transform.localScale = new Vector3(2f, 2f, 2f);
            marker.transform.rotation = Quaternion.Euler(0f, 90f * i, 0f);
            PlayerStart start = marker.With<PlayerStart>();
            start.cameraOnStart = Make("StartCamera" + i).With<_Camera>();
            start.cameraOnStart._camera = start.cameraOnStart.gameObject.With<Camera>();
            start.cameraOnStart._camera.aspect = aspect;
            markers.Add(start);
        }
        // This is the same start camera as marker 0's, which is also defaultPlayerStart below.
        acCamera.attachedCamera = ((PlayerStart)markers[0]).cameraOnStart;
        GameObject engine = Make("GameEngine");
        engine.With<KickStarter>();
        engine.With<SceneSettings>().defaultPlayerStart = (PlayerStart)markers[0];
        Object.Instantiate(KickStarter.settingsManager.players[0].playerOb.gameObject).transform.position = new Vector3(-20f, 0f, 0f);

        GameObject sfx = Make("SFXSound");
        sfx.With<AudioSource>();
        controllerAudio audio = sfx.With<controllerAudio>();
        foreach (string n in new[] { "JuicySplat", "barking", "Music Rew 3" }) audio.audioClips.Add(Sound(n));

        // Canvas() above must run first, because Find returns only a live object and a miss gives
        // null.
        GameObject overlay = Make("cutsceneOverlay", 0f, 0f, GameObject.Find("Canvas").transform);
        overlay.With<RectTransform>();
        overlay.With<Image>();
        overlay.With<AspectRatioFitter>();
        overlay.With<initializeMainMenu>();
        Animator cutscenes = Animated(overlay);
        cutscenes.runtimeAnimatorController.animationClips = new[] { new AnimationClip { name = "DogKillVisitor", length = 1f }, new AnimationClip { name = "Rewind", length = 2.5f } };
        cutscenes.runtimeAnimatorController.parameters = new[] { new AnimatorControllerParameter { name = "select_DogKillVisitor" }, new AnimatorControllerParameter { name = "Rewind" } };
        cutsceneStateMachine cutsceneMachine = Make("cutsceneStateMachine").With<cutsceneStateMachine>();
        cutsceneMachine.cutsceneOverlay = overlay;

        GameObject dog = Make("dog", 10f, 0f);
        dog.With<NPC>();
        dog.With<controller3DAI>().foodChainLevel = 3;
        Paths path = Make("dogPath").With<Paths>();
        // The path starts at the x and y the dog is made with.
        path.nodes = new List<Vector3> { new Vector3(10f, 0f, 0f), new Vector3(10f, 0f, 6f) };
        dog.With<initializePaths>().inputPath = path;
        CapsuleCollider vision = Sensor("visionSensor", dog.transform, 0.3f);
        vision.gameObject.With<initialize3DVisionSensor>().rendererScale = 10f;
        Sensor("proximitySensor", dog.transform, 5f).gameObject.With<initialize3DProximitySensor>().enemyController = dog;
        GameObject sprite = Make("dogSprite", 0f, 0f, dog.transform);
        sprite.With<SpriteRenderer>().sprite = MenuScenes.Blank(1f, 2f);
        sprite.With<CapsuleCollider>();
        sprite.With<initialize3DRigidbody_NPC>();
        sprite.With<zAxisToOrderInLayer_Char>();
        GameObject mouth = Make("collisionSensor", 0f, 0f, sprite.transform);
        mouth.With<CapsuleCollider>();
        controller3DCollisionSensor sensor = mouth.With<controller3DCollisionSensor>();
        sensor.SFXSound = sfx;
        sensor.cutsceneStateMachine = cutsceneMachine;
        controllerVisionRenderer cone = Make("visionRenderer").With<controllerVisionRenderer>();
        cone.visionCollider = vision.transform;
        GameObject rock = Make("rock", -3f, 0f);
        rock.transform.position = new Vector3(-3f, 0f, 2.5f);
        rock.With<SpriteRenderer>();
        rock.With<zAxisToOrderInLayer_Sprite>();

        // Walking in loads scene 4 at its marker 1.
        BoxCollider exit = Make("exit", -10f, 0f).With<BoxCollider>();
        exit.isTrigger = true;
        controllerSceneCollision walkIn = exit.gameObject.With<controllerSceneCollision>();
        walkIn.destinationSceneIndex = 4;
        walkIn.destinationMarkerIndex = 1;

        // This canvas starts disabled, and the other two stay enabled.
        Make("Settings Screen").With<Canvas>().enabled = false;
        Make("Top Level Canvas").With<Canvas>();
        foreach (string name in new[] { "VCR", "DonationSlider", "DonationButton" })
        {
            GameObject image = Make(name, 0f, 0f, GameObject.Find("Canvas").transform);
            image.With<RectTransform>();
            image.With<Image>();
            image.With<AspectRatioFitter>();
            // Only the VCR image toggles its aspect ratio.
            image.With<initializeMainMenu>().toggleAspectRatio = name == "VCR";
        }

        GameObject manager = Make("GameManager");
        initializeRootSettings root = manager.With<initializeRootSettings>();
        // This copies the static at load time, so a change made after Register still takes effect.
        root.isScene3D = isScene3D;
        root.newPlayerStarts = markers.ToArray();
        root.sceneParts = new List<GameObject>();
        root.SFX = sfx;
        manager.With<initializeSceneView>();
    }
}
