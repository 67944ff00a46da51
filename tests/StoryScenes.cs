// Builders for the story scenes S2, S2-Pipes, S3, S4 and S5 as their scene data would hold them: parts
// named as the handlers look them up, refs at the indices each handler uses, box colliders on hotspots,
// and placeholder clips whose sequences are the names the code plays, in an order that lets the chain go on.
using System.Collections.Generic;
using UnityEngine;
using static Host;

public static class StoryScenes
{
    /// <summary>
    /// Clip names given to Sounds in every story scene. The story tests find audio sources by these
    /// names, for example cat, cartoon008, bartgulpb, s_flies, fan and fan_wav.
    /// </summary>
    public static readonly string[] sounds = { "Ballon", "Cloinks", "Flop", "SPLAT1", "SPLAT3", "SQUISH-v2", "SQUISH-v2wav", "THUD1", "WHIP",
        "aaah!", "agressive", "ax1", "bartgulpb", "beer", "blender", "breakarm", "cartoon008", "cartoon053", "cat", "chomp3", "click1",
        "dog_growl1", "doorfall", "dooropen", "doorslam", "fan", "fan_wav", "flame", "flapping", "flushtoilet", "meow", "snap", "splash",
        "splash2", "squish-v1", "thwack", "tir6", "watf", "zap", "ZOMMOAN1", "glassbreak2", "s_flies", "unsheath", "SPLAT1", "scubadiver bubble" };

    /// <summary>
    /// The parts of the scene being built, restarted by Begin and handed to the root settings by
    /// End. Every builder shares this static list, so one scene must be finished before the next
    /// one begins.
    /// </summary>
    static List<GameObject> parts;
    /// <summary>
    /// Counts the hotspots of the current scene so that each gets its own grid cell. It is reset by
    /// Begin.
    /// </summary>
    static int hotspotCount;

    public static void Register()
    {
        Engine.RegisterScene(6, "S2", S2);
        Engine.RegisterScene(7, "S2-Pipes", Pipes);
        Engine.RegisterScene(8, "S3", S3);
        Engine.RegisterScene(9, "S4", S4);
        Engine.RegisterScene(10, "S5", S5);
    }

    /// <summary>A scene part with a clip; hotspots get a collider, each at its own place on a grid.</summary>
    static GameObject Part(string name, bool hotspot, params string[] sequences)
    {
        // Non-hotspots take k 0 and leave the counter alone.
        int k = hotspot ? hotspotCount++ : 0;
        // Hotspots sit eight to a row, 2 units apart from x -7, with rows 2.5 units apart going
        // down from y 2. For example, k 9 gives x (9 % 8) * 2 - 7 = -5 and y 2 - (9 / 8) * 2.5 =
        // -0.5. Other parts all sit at (0, 8).
        GameObject g = Clip(hotspot ? Clickable(name, k % 8 * 2f - 7f, 2f - k / 8 * 2.5f) : Make(name, 0f, 8f), sequences);
        parts.Add(g);
        return g;
    }

    /// <summary>
    /// Repeated objects are kept, as in S3's thermostat and S4's visitortank, so one object can
    /// fill two of the indices a handler reads.
    /// </summary>
    static void Refs(GameObject g, params GameObject[] refs) => g.With<reference>().refs = new List<GameObject>(refs);

    /// <summary>
    /// Every scene builder calls this first. It starts a new part list and hotspot count, then adds
    /// the camera and canvas.
    /// </summary>
    static void Begin()
    {
        parts = new List<GameObject>();
        hotspotCount = 0;
        MainCamera();
        Canvas();
    }

    /// <summary>
    /// Closes a scene builder. The manager gets the collected parts, the story sounds, the
    /// interaction, menu and hint components, and the given hotspots as hint targets in the order
    /// passed.
    /// </summary>
    static void End(params GameObject[] hotspots)
    {
        GameObject manager = Make("GameManager");
        initializeRootSettings root = manager.With<initializeRootSettings>();
        root.sceneParts = parts;
        root.SFX = Sounds(sounds);
        manager.With<interactFunctions>();
        manager.With<controllerMenu>();
        initializeHints hints = manager.With<initializeHints>();
        hints.hintHotspots = new List<GameObject>(hotspots);
        // Three hintStars objects are animated and parented under the manager, then gathered from
        // its children by name into hintAnimations, where the hint test finds hintStars0.
        for (int i = 0; i < 3; i++) Animated(Make("hintStars" + i)).gameObject.transform.SetParent(manager.transform);
        foreach (Transform star in manager.GetComponentsInChildren<Transform>())
            if (star.name.StartsWith("hintStars")) hints.hintAnimations.Add(star.gameObject);
    }

    static void S2()
    {
        Begin();
        GameObject visitor = Part("visitor", false, "L_Outside", "O_VisitorSwat", "S_NoticeVisitor", "S_TurnAround", "N_VisitorKnock", "L_Window",
            "N_VisitorBranch:5", "L_OnBranch", "N_PounceMiss", "S_Hole", "S_WindowSplatBarf", "S_OpenDoor");
        GameObject knob = Part("knob", false, "L_Knob", "L_WaitingNoVisitorApple", "O_KnobJumpUp", "S_KnobSlipDown", "N_JumpAgain", "L_KnobDown");
        GameObject cat = Part("cat", true, "L_Sit", "L_WaitingVisitorApple", "L_Sneaky", "O_PounceVisitor", "N_Sneaky", "L_SneakyWait", "S_Huh", "L_Hole",
            "S_Bum");
        GameObject door = Part("door", true, "L_Door");
        GameObject bgWeb = Part("bgWeb", true, "L_IdleWeb", "O_Spider", "N_SpiderAttack", "L_Flies");
        GameObject barf = Part("visitorbarf", true, "L_Barf", "S_EatApple", "N_Distracted", "L_BarfDistracted", "S_SlideOut");
        GameObject upBranch = Part("upBranch", true, "L_Branch", "O_PullBranch", "N_SlideIn", "L_BranchDown");
        Part("transition", false, "L_Gone");
        // door holds visitor at index 0 and knob at index 1, and visitor and cat each hold the
        // other at index 0.
        Refs(door, visitor, knob);
        Refs(visitor, cat);
        Refs(cat, visitor);
        Refs(barf, visitor, bgWeb);
        Refs(bgWeb, barf);
        Refs(upBranch, visitor);
        // The hint targets are door, visitorbarf, cat and upBranch. bgWeb is a hotspot but not a
        // hint target.
        End(door, barf, cat, upBranch);
    }

    static void Pipes()
    {
        Begin();
        // The four loop sequences, then one O_P sequence for each pipe 1 to 4 and each next value
        // 1 to 5, twenty in all, so every move the test makes, including P2P5, has a clip.
        List<string> sequences = new List<string> { "L_P4", "L_P1", "L_P2", "L_P3" };
        for (int pipe = 1; pipe <= 4; pipe++)
            for (int next = 1; next <= 5; next++) sequences.Add("O_P" + pipe + "P" + next);
        Part("puzzle", false, sequences.ToArray());
        GameObject[] nobs = new GameObject[4];
        for (int n = 0; n < 4; n++)
        {
            // The nobs are clickables, not parts, so they get no clip and stay out of sceneParts.
            // They sit in a row at y -2, at x -3, -1, 1 and 3.
            nobs[n] = Clickable("Puzzle nob" + (n + 1), n * 2f - 3f, -2f);
        }
        // The four nobs, nob1 to nob4, are the hint targets.
        End(nobs);
    }

    static void S3()
    {
        Begin();
        GameObject lady = Part("lady", false, "L_IdleWash", "N_NoticeMess", "L_Cleaning", "N_OpenDrawer", "N_CleanDrawerOpen", "L_IdleDown2",
            "O_Drawer", "O_CloseDrawer", "O_BackToDishes", "O_Slip", "O_SlipDrawer", "O_DrawerKnife", "S_SlipDrawerKnife");
        GameObject overlay = Part("drawerOverlay", false, "L_Closed", "L_IdleDown", "S_Blank");
        GameObject blenderClip = Part("blenderClip", false, "L_EmptyLidOn", "S_EmptyLidOff", "O_EmptyLidOnOrange", "S_EmptyLidOffOrange",
            "S_OrangeLidOff", "N_OrangeBlendingLidOff", "L_OrangeBlendingLidOff");
        GameObject visitor = Part("visitor", true, "L_Hide", "O_JumpUp", "L_IdleHide", "S_Counter", "S_Swing", "S_Vent", "S_Vent2");
        GameObject lid = Part("lid", true, "L_Lid");
        GameObject oranges = Part("oranges", true, "L_Oranges");
        GameObject blender = Part("blender", true, "L_Blender", "S_OrangeBlendingLidOn", "O_OrangeBlendingLidOff", "L_OrangeBlendingLidOff");
        GameObject bgSink = Part("bgSink", true, "L_Sink", "S_Spill", "O_Clean", "L_IdleSink");
        GameObject drawer = Part("drawer", true, "L_Drawer");
        GameObject knife = Part("knife", true, "L_Knife", "O_Lift", "S_Setup", "L_IdleKnife");
        GameObject light = Part("light", true, "L_Light");
        GameObject fan = Part("fanClip", false, "L_Idle1", "L_Idle2", "L_Idle3", "L_Idle4");
        GameObject ceiling = Part("ceiling", false, "L_Ceiling", "S_Break", "O_TurnOffThermo", "L_Idle");
        GameObject thermostat = Part("thermostat", true, "L_Thermo", "S_Idle1", "S_Idle2", "S_Idle3", "S_Idle4");
        GameObject vent = Part("vent", true, "L_Vent");
        GameObject dog = Part("dog", true, "L_IdleDog", "O_Growl");
        // The lady holds drawerOverlay at 0 and blenderClip at 1, which is how the drawer test
        // sees drawerOverlay change once the drawer opens.
        Refs(lady, overlay, blenderClip);
        Refs(lid, blenderClip, lady);
        Refs(oranges, blenderClip);
        Refs(blender, lady);
        Refs(drawer, lady);
        Refs(visitor, lady);
        Refs(light, visitor);
        // The thermostat holds ceiling at indices 0 and 2 with fanClip at 1, and ceiling holds
        // lady, fanClip and thermostat in turn.
        Refs(thermostat, ceiling, fan, ceiling);
        Refs(ceiling, lady, fan, thermostat);
        Refs(vent, visitor);
        // Ten hint targets. dog is a hotspot left out of them, and the test clicks it without
        // Solve.
        End(lid, oranges, blender, bgSink, drawer, knife, visitor, light, thermostat, vent);
    }

    static void S4()
    {
        Begin();
        // The S4 visitor part is named visitorS4, and the tests read its sequence under that name.
        GameObject visitor = Part("visitorS4", false, "L_InTank", "N_JumpDown", "L_OnFloor", "N_Eat", "L_Eating", "N_Attack", "L_Full", "S_Lash",
            "S_Claw");
        GameObject blood = Part("blood", false, "L_Clean", "S_IdleBlood", "S_CanTip", "S_Empty");
        GameObject bird = Part("bird", false, "L_Cage", "S_Move", "S_BirdGone");
        GameObject clothes = Part("clothes", false, "L_Clothes", "L_ClothesFeathers");
        GameObject bgVent = Part("bgVent", true, "L_Vent", "S_Fall");
        GameObject fishtank = Part("fishtank", true, "L_Tank", "S_Splash");
        GameObject birdcage = Part("birdcage", true, "L_Cage", "S_Fly");
        GameObject visitortank = Part("visitortank", true, "L_TankTop");
        GameObject hideclothes = Part("hideclothes", true, "L_Pile", "S_Move", "S_Dive", "N_FlyUp", "L_Flying");
        GameObject eatbird = Part("eatbird", true, "L_Perch");
        GameObject bed1 = Part("bed1", true, "L_Bed", "S_Mouth", "S_JumpDown");
        GameObject bed2 = Part("bed2", true, "L_Bed2");
        GameObject lashbird = Part("lashbird", true, "L_Lash");
        Refs(fishtank, blood);
        // visitortank holds blood at indices 0 and 2 and the visitor at 1.
        Refs(visitortank, blood, visitor, blood);
        Refs(hideclothes, visitor);
        Refs(eatbird, bird, visitor);
        Refs(bed1, clothes);
        Refs(bed2, visitor);
        Refs(lashbird, visitor, bird);
        // lashbird is a hotspot but not a hint target, and the test clicks it outside Solve.
        End(bgVent, fishtank, birdcage, visitortank, hideclothes, eatbird, bed1, bed2);
    }

    static void S5()
    {
        Begin();
        GameObject human = Part("human", false, "L_Outside", "S_Enter", "N_KillHuman", "N_ExplodeHuman", "S_BreakWindow", "S_Slip", "S_BreakDoor",
            "S_Gunfight", "S_Shoot1", "S_Shoot2", "N_Shoot3", "L_Aim", "S_Hit1", "S_Hit2");
        GameObject alien = Part("alien", false, "L_Alien", "S_LiftTP", "S_Overflow", "S_OpenCabinet", "S_DryerPluggedIn", "S_DryerInSink", "S_DryerInTub");
        GameObject shock = Part("alienShock", false, "L_None", "N_Electro", "S_ElectroExplodeHuman");
        GameObject explosion = Part("explosion", false, "L_None", "S_Explode");
        GameObject gun = Part("gun", false, "L_Gun", "S_GunGone", "S_ShootGun", "S_FlipGun", "S_HitGun1", "S_HitGun2");
        GameObject frame = Part("doorFrame", false, "L_Frame", "O_Break", "L_IdleBroken");
        GameObject window = Part("window", false, "L_Window", "S_WindowBroken");
        // bgdoor has no refs and is not a hint target. Clicking it is what keeps the human from
        // breaking in.
        Part("bgdoor", true, "L_Open", "L_Banging");
        GameObject tubfacet = Part("tubfacet", true, "L_Facet", "S_Fill");
        GameObject toiletpaper = Part("toiletpaper", true, "L_TP");
        GameObject toilet = Part("toilet", true, "L_Toilet", "S_DunkTP");
        GameObject flush = Part("flush", true, "L_Flush");
        GameObject cabinet = Part("cabinet", true, "L_Cabinet", "S_DryerInDrawer", "N_PullOutDryer", "L_Empty");
        GameObject socket = Part("socket", true, "L_Socket");
        GameObject sinkfacet = Part("sinkfacet", true, "L_Facet", "S_FillSink");
        GameObject sink = Part("sink", true, "L_Sink");
        GameObject tub = Part("tub", true, "L_Tub");
        GameObject guncabinet = Part("guncabinet", true, "L_Guns", "S_Gun");
        GameObject gunshoot = Part("gunshoot", true, "L_Gun");
        GameObject gunhit = Part("gunhit", true, "L_Hit");
        // These four hotspots share the same refs: human at 0, alien at 1 and doorFrame at 2.
        foreach (GameObject g in new[] { cabinet, tubfacet, toiletpaper, flush }) Refs(g, human, alien, frame);
        Refs(human, explosion, window, gun);
        Refs(alien, shock, human);
        Refs(shock, explosion);
        foreach (GameObject g in new[] { sink, tub, socket }) Refs(g, alien);
        // The three gun hotspots share gun at index 0 and human at 1.
        foreach (GameObject g in new[] { guncabinet, gunshoot, gunhit }) Refs(g, gun, human);
        // Twelve hint targets, listed in the order the dryer setup solves them, followed by sink,
        // tub and the three gun hotspots.
        End(tubfacet, toiletpaper, toilet, flush, cabinet, socket, sinkfacet, sink, tub, guncabinet, gunshoot, gunhit);
    }
}
