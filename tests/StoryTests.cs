/*
 * Plays the story scenes S1 to S5, build indices 5 to 10, through their puzzles by clicking
 * hotspots and advancing time. Each step checks the progress flag a click sets, the hint progress
 * code that follows, the sequences parts move to, collider locking, sound source use and the way
 * on to the next scene. Begin replaces the slot list with one given or fresh state, so each test
 * starts from known progress. Solve is the main step: it needs the flag false before the click and
 * true one second later. Each scene's codes sit in their own hundred: S1 from 2, S2 from 102, S3
 * from 202, S4 from 302 and S5 from 404.
 */
using System;
using System.IO;
using System.Linq;
using FTRuntime;
using UnityEngine;
using Xunit;

public class StoryTests : GameTest
{
    /// <summary>
    /// Clearing the list first means Progress comes only from the given state. Two seconds of
    /// frames pass before the first click.
    /// </summary>
    static void Begin(int buildIndex, saveState state = null)
    {
        SaveLoad.savedGames.Clear();
        SaveLoad.savedGames.Add(state ?? new saveState());
        Engine.Start(buildIndex);
        Host.Frames(2f);
    }

    /// <summary>Clicks the hotspot, lets its sequence play, and checks the flag it sets and the hint progress code that follows.</summary>
    static void Solve(string hotspot, Func<saveState, bool> flag, int code)
    {
        Assert.False(flag(Progress));
        Host.Click(hotspot);
        Host.Frames(1f);
        // The hotspot name is the failure message, so a failing assert shows which step of a long
        // chain went wrong.
        Assert.True(flag(Progress), hotspot);
        // The code is read right after the one-second wait, so it reflects everything the handlers
        // ran in that time.
        Assert.Equal(code, initializeHints.currentHintProgress);
    }

    static string Sequence(string part) => initializeRootSettings.Find(part).GetComponent<SwfClip>().sequence;
    /// <summary>
    /// Hotspots are locked by disabling their BoxCollider, so the object stays active and findable.
    /// </summary>
    static bool Locked(string hotspot) => !GameObject.Find(hotspot).GetComponent<BoxCollider>().enabled;
    /// <summary>
    /// Matches by clip name across every AudioSource in the scene, so copies made for busy sources
    /// are counted too.
    /// </summary>
    static AudioSource[] Sources(string clip) =>
        UnityEngine.Object.FindObjectsOfType<AudioSource>().Where(s => s.clip != null && s.clip.name == clip).ToArray();

    [Fact]
    public void ClickCallsTheHotspotsMethodAndLocksCollidersWhileItsSequencePlays()
    {
        Begin(5);
        Assert.Equal(SwfClipController.LoopModes.Loop, initializeRootSettings.Find("branch").GetComponent<SwfClipController>().loopMode);
        // The click plays frog's O_Wake once and disables the branch collider. After 0.6 seconds
        // frog is back on L_Idle and branch is unlocked, so the lock lasts as long as the one-shot
        // sequence.
        Host.Click("frog");
        Assert.Equal("O_Wake", Sequence("frog"));
        Assert.Equal(SwfClipController.LoopModes.Once, initializeRootSettings.Find("frog").GetComponent<SwfClipController>().loopMode);
        Assert.True(Locked("branch"));
        Host.Frames(0.6f);
        Assert.False(Locked("branch"));
        Assert.Equal("L_Idle", Sequence("frog"));
    }

    [Fact]
    public void S1PuzzleSetsItsFlagsInOrderAndFlingsTheVisitorIntoS2()
    {
        Begin(5);
        Host.Frames(1f);
        // One second into S1 both the settings and hint menu prefabs have been instantiated.
        Assert.NotNull(GameObject.Find("Settings(Clone)"));
        Assert.NotNull(GameObject.Find("hintMenus(Clone)"));
        Solve("branch", p => p.branchBroke, 2);
        Assert.Equal("L_Broken", Sequence("branch"));
        Solve("branch", p => p.onBranch, 3);
        Solve("frog", p => p.eaten, 4);
        Solve("plants", p => p.goneBird, 5);
        Solve("bird", p => p.stumpBroke, 6);
        Solve("rod", p => p.rodOn, 7);
        Solve("meteor", p => p.fishRod, 8);
        Solve("frog", p => p.visitorRod, 9);
        // Three rodLog clicks raise bends from 2 to 4 without changing code 9. The next click
        // plays N_VisitorRod5 and leads on to S2.
        Solve("rodLog", p => p.bends == 2, 9);
        Solve("rodLog", p => p.bends == 3, 9);
        Solve("rodLog", p => p.bends == 4, 9);
        Host.Click("rodLog");
        Assert.Equal("N_VisitorRod5", Sequence("rodLog"));
        PassTransition("S2");
        // Arriving in S2 saves its index, 6, to the slot file.
        Assert.Contains("<destinationSceneIndex>6</destinationSceneIndex>", SavedText("savedGames.gd"));
    }

    [Fact]
    public void S2KnocksTheCatIntoTheHoleThenOpensTheDoorOncePipesAreDone()
    {
        Begin(6);
        Solve("door", p => p.firstKnob, 102);
        Solve("visitorbarf", p => p.appleEaten, 103);
        // Solving the barf also sets bgWeb, one of barf's refs, to L_Flies.
        Assert.Equal("L_Flies", Sequence("bgWeb"));
        Solve("door", p => p.secondKnob, 104);
        Solve("cat", p => p.triedHole, 105);
        Host.Click("upBranch");
        PassTransition("S2-Pipes");

        // With pipesDone already set, S2 starts past the puzzle: the transition part is gone and
        // the cat is already on L_Hole.
        Begin(6, new saveState { pipesDone = true });
        Assert.Null(GameObject.Find("transition"));
        Assert.Equal("L_Hole", Sequence("cat"));
        Host.Click("bgWeb");
        // Clicking bgWeb here plays O_Spider. After that, the cat click sets catKill with code
        // 107, and the door leads to S3.
        Assert.Equal("O_Spider", Sequence("bgWeb"));
        Solve("cat", p => p.catKill, 107);
        Host.Click("door");
        PassTransition("S3");
    }

    [Fact]
    public void SequenceWithoutIdleGoesToTheDestinationAndKeepsTheLockUntilItEnds()
    {
        Begin(6);
        Host.Click("door");
        // At 0.55 seconds the door click has already moved visitor and cat on, but cat stays
        // locked for roughly another half second, until the sequence that has no idle ends.
        Host.Frames(0.55f);
        Assert.Equal("S_NoticeVisitor", Sequence("visitor"));
        Assert.Equal("L_WaitingVisitorApple", Sequence("cat"));
        Assert.True(Locked("cat"));
        Host.Frames(0.5f);
        Assert.False(Locked("cat"));
    }

    [Fact]
    public void PipePuzzleFollowsTheTableUntilP2P5()
    {
        Begin(7);
        Host.Click("Puzzle nob1");
        Host.Frames(1f);
        // From the start nob1 leaves the puzzle on L_P4. nob2 then plays O_P4P2 and settles on
        // L_P2, and nob4 from there sets pipesDone and returns to S2.
        Assert.Equal("L_P4", Sequence("puzzle"));
        Host.Click("Puzzle nob2");
        Assert.Equal("O_P4P2", Sequence("puzzle"));
        Host.Frames(1f);
        Assert.Equal("L_P2", Sequence("puzzle"));
        Host.Click("Puzzle nob4");
        PassTransition("S2");
        Assert.True(Progress.pipesDone);
    }

    [Fact]
    public void S3LadyIsDistractedThenTheVisitorLeavesThroughTheVent()
    {
        Begin(8);
        Solve("lid", p => p.lidOff, 202);
        Solve("oranges", p => p.orangeIn && !p.lidOff, 203);
        Solve("blender", p => p.blenderOn, 204);
        // A second lid click sets ladyClean after 0.6 seconds. Solve is not used here, so no code
        // is checked.
        Host.Click("lid");
        Host.Frames(0.6f);
        Assert.True(Progress.ladyClean);
        Solve("bgSink", p => p.sinkOver, 206);
        Solve("drawer", p => p.drawerOpen, 207);
        Assert.Equal("L_IdleDown", Sequence("drawerOverlay"));
        Solve("knife", p => p.knifeSet, 208);
        // Left alone for three seconds, the lady slips into the set knife: ladyDead and
        // beenInEvent are set and ladyClean is cleared.
        Host.Frames(3f);
        Assert.True(Progress.ladyDead && Progress.beenInEvent);
        Assert.False(Progress.ladyClean);
        Assert.Equal("S_SlipDrawerKnife", Sequence("lady"));
        Solve("visitor", p => p.visitorCounter, 210);
        Solve("light", p => p.visitorFridge, 211);
        // Each thermostat click raises thermo, and only the step to 4 moves the hint to 212. At 3
        // the single fan_wav source loops; at 4 it no longer plays and the fan clip loops instead.
        Solve("thermostat", p => p.thermo == 2, 211);
        Solve("thermostat", p => p.thermo == 3, 211);
        Assert.True(Sources("fan_wav").Single().loop);
        Solve("thermostat", p => p.thermo == 4, 212);
        Assert.DoesNotContain(Sources("fan_wav"), s => s.isPlaying);
        Assert.True(Sources("fan").Single().loop);
        Host.Click("dog");
        Assert.Equal("O_Growl", Sequence("dog"));
        Host.Click("vent");
        PassTransition("S4");
    }

    [Fact]
    public void SoundsTakeTheFirstFreeSourceCopyTheFirstWhenAllAreBusyAndRespectTheMusicMute()
    {
        Begin(6);
        Host.Click("door");
        // Door starts cat and cartoon008 on separate sources, and an SFX clone exists, which is
        // the copy made once every source is busy.
        Assert.True(Sources("cat").Single().isPlaying && Sources("cartoon008").Single().isPlaying);
        Assert.NotNull(GameObject.Find("SFX(Clone)"));
        Host.Click("Gear");
        // After the note button, effects stop playing: bartgulpb has no source at 0.5 seconds and
        // a silent one by 1.1, and looping s_flies is set up but silent. Clicking noMusic then
        // starts the flies loop and leaves BackgroundSound unmuted.
        Host.Click("note");
        Host.Click("x");
        Host.Click("visitorbarf");
        Host.Frames(0.5f);
        Assert.Empty(Sources("bartgulpb"));
        Host.Frames(0.6f);
        Assert.False(Sources("bartgulpb").Single().isPlaying);
        Host.Frames(1f);
        AudioSource flies = Sources("s_flies").Single();
        Assert.True(flies.loop);
        Assert.False(flies.isPlaying);
        Host.Click("Gear");
        Host.Click("noMusic");
        Assert.True(flies.isPlaying);
        Assert.False(GameObject.Find("BackgroundSound").GetComponent<AudioSource>().mute);
    }

    [Fact]
    public void S4VisitorEatsItsWayToTheClaw()
    {
        Begin(9);
        Solve("bgVent", p => p.ventFallen, 302);
        Solve("fishtank", p => p.fishEaten, 303);
        Solve("birdcage", p => p.cageOpen, 304);
        Solve("visitortank", p => p.onFloor, 305);
        Host.Click("lashbird");
        Assert.Equal("S_Lash", Sequence("visitorS4"));
        Host.Frames(1f);
        Solve("hideclothes", p => p.inClothes, 306);
        Assert.Equal("L_Eating", Sequence("visitorS4"));
        Solve("eatbird", p => p.birdEaten, 307);
        Solve("hideclothes", p => p.isFlying, 308);
        // Once the visitor is flying, hideclothes draws at sorting order -3.
        Assert.Equal(-3, initializeRootSettings.Find("hideclothes").GetComponent<SwfClip>().sortingOrder);
        Solve("bed1", p => p.killedBed1, 309);
        Solve("bed1", p => p.offBed, 310);
        // bed2 sets killedBed2 as soon as it is clicked, with no wait, before the scene moves to
        // S5.
        Host.Click("bed2");
        Assert.True(Progress.killedBed2);
        PassTransition("S5");
    }

    [Fact]
    public void S5HumanBreaksInWhenTheDoorStaysOpen()
    {
        Begin(10);
        // With nothing clicked for 5.5 seconds, humanKilled is set and the door frame is left on
        // L_IdleBroken, and the scene then leads to EndScene.
        Host.Frames(5.5f);
        Assert.True(Progress.humanKilled);
        Assert.Equal("L_IdleBroken", Sequence("doorFrame"));
        PassTransition("EndScene");
    }

    /// <summary>
    /// Shared start of both S5 endings. Clicking bgdoor brings repeated doorslam sounds and keeps
    /// humanKilled false, and then the dryer chain runs up to a filled sink at code 412.
    /// </summary>
    static void SetUpTheDryer()
    {
        Begin(10);
        // Console output is captured for three seconds to count the lines containing "playing
        // doorslam", and the previous writer is put back before the count is checked.
        StringWriter log = new StringWriter();
        TextWriter console = Console.Out;
        Console.SetOut(log);
        Host.Click("bgdoor");
        Host.Frames(3f);
        Console.SetOut(console);
        Assert.True(log.ToString().Split('\n').Count(l => l.Contains("playing doorslam")) >= 3);
        Host.Frames(5f);
        Assert.False(Progress.humanKilled);
        Solve("tubfacet", p => p.tubFilled, 404);
        Solve("toiletpaper", p => p.tpLifted, 405);
        Solve("toilet", p => p.toiletFilled, 406);
        Solve("flush", p => p.toiletSpilled, 407);
        Solve("cabinet", p => p.cabinetOpened, 408);
        // cabinet is solved twice, first opened and then with the dryer lifted, and code 410 is
        // skipped on this path.
        Solve("cabinet", p => p.dryerLifted, 409);
        Solve("socket", p => p.pluggedIn, 411);
        Solve("sinkfacet", p => p.sinkFilled, 412);
    }

    [Fact]
    public void S5DryerInTheSinkThenTheGunKillsTheAlien()
    {
        SetUpTheDryer();
        Solve("sink", p => p.sinkElectrocuted, 413);
        Solve("guncabinet", p => p.gunLifted, 414);
        // Three gunshoot clicks set gunShoot1 to gunShoot3 at code 414. The gun then shows
        // S_FlipGun, and the next gunshoot click is a hit at 415.
        Solve("gunshoot", p => p.gunShoot1, 414);
        Solve("gunshoot", p => p.gunShoot2, 414);
        Solve("gunshoot", p => p.gunShoot3, 414);
        Assert.Equal("S_FlipGun", Sequence("gun"));
        Solve("gunshoot", p => p.gunHit1, 415);
        // The H key shows the hint. A tenth of a second later the first star animator is playing
        // at the gunhit hotspot, the current target.
        Engine.KeyDown(KeyCode.H);
        Host.Frames(0.1f);
        Animator stars = GameObject.Find("hintStars0").GetComponent<Animator>();
        Assert.True(stars.GetBool("PlayStars"));
        Assert.Equal(GameObject.Find("gunhit").transform.position, stars.transform.position);
        Solve("gunhit", p => p.alienKilled, 410);
        // The code rolls back to 410, so the hint stays and moves to the tub.
        Assert.True(Progress.hintActive);
        Assert.Equal(GameObject.Find("tub").transform.position, stars.transform.position);
        PassTransition("EndScene");
    }

    [Fact]
    public void S5DryerInTheTubElectrocutesTheAlien()
    {
        SetUpTheDryer();
        // Going to the tub instead of the sink sets both alienElectrocuted and tubElectrocuted,
        // and the hint code stays at 412.
        Solve("tub", p => p.alienElectrocuted && p.tubElectrocuted, 412);
        PassTransition("EndScene");
    }
}
