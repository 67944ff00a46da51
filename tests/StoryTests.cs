using System;
using System.IO;
using System.Linq;
using FTRuntime;
using UnityEngine;
using Xunit;

public class StoryTests : GameTest
{
    static void Begin(int buildIndex, saveState state = null)
    {
        SaveLoad.savedGames.Clear();
        SaveLoad.savedGames.Add(state ?? new saveState());
        Engine.Start(buildIndex);
        Host.Frames(2f);
    }

    /// <summary>Clicks the hotspot, lets its sequence play, and checks the flag it sets.</summary>
    static void Solve(string hotspot, Func<saveState, bool> flag)
    {
        Assert.False(flag(Progress));
        Host.Click(hotspot);
        Host.Frames(1f);
        Assert.True(flag(Progress), hotspot);
    }

    static string Sequence(string part) => initializeRootSettings.Find(part).GetComponent<SwfClip>().sequence;
    static bool Locked(string hotspot) => !GameObject.Find(hotspot).GetComponent<BoxCollider>().enabled;
    static AudioSource[] Sources(string clip) =>
        UnityEngine.Object.FindObjectsOfType<AudioSource>().Where(s => s.clip != null && s.clip.name == clip).ToArray();

    [Fact]
    public void ClickCallsTheHotspotsMethodAndLocksCollidersWhileItsSequencePlays()
    {
        Begin(5);
        Assert.Equal(SwfClipController.LoopModes.Loop, initializeRootSettings.Find("branch").GetComponent<SwfClipController>().loopMode);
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
        Assert.NotNull(GameObject.Find("Settings(Clone)"));
        Assert.NotNull(GameObject.Find("hintMenus(Clone)"));
        Solve("branch", p => p.branchBroke);
        Assert.Equal("L_Broken", Sequence("branch"));
        Solve("branch", p => p.onBranch);
        Solve("frog", p => p.eaten);
        Solve("plants", p => p.goneBird);
        Solve("bird", p => p.stumpBroke);
        Solve("rod", p => p.rodOn);
        Solve("meteor", p => p.fishRod);
        Solve("frog", p => p.visitorRod);
        Solve("rodLog", p => p.bends == 2);
        Solve("rodLog", p => p.bends == 3);
        Solve("rodLog", p => p.bends == 4);
        Host.Click("rodLog");
        Assert.Equal("N_VisitorRod5", Sequence("rodLog"));
        PassTransition("S2");
        Assert.Contains("<destinationSceneIndex>6</destinationSceneIndex>", SavedText("savedGames.gd"));
    }

    [Fact]
    public void S2KnocksTheCatIntoTheHoleThenOpensTheDoorOncePipesAreDone()
    {
        Begin(6);
        Solve("door", p => p.firstKnob);
        Solve("visitorbarf", p => p.appleEaten);
        Assert.Equal("L_Flies", Sequence("bgWeb"));
        Solve("door", p => p.secondKnob);
        Solve("cat", p => p.triedHole);
        Host.Click("upBranch");
        PassTransition("S2-Pipes");

        Begin(6, new saveState { pipesDone = true });
        Assert.Null(GameObject.Find("transition"));
        Assert.Equal("L_Hole", Sequence("cat"));
        Host.Click("bgWeb");
        Assert.Equal("O_Spider", Sequence("bgWeb"));
        Solve("cat", p => p.catKill);
        Host.Click("door");
        PassTransition("S3");
    }

    [Fact]
    public void SequenceWithoutIdleGoesToTheDestinationAndKeepsTheLockUntilItEnds()
    {
        Begin(6);
        Host.Click("door");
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
        Solve("lid", p => p.lidOff);
        Solve("oranges", p => p.orangeIn && !p.lidOff);
        Solve("blender", p => p.blenderOn);
        Host.Click("lid");
        Host.Frames(0.6f);
        Assert.True(Progress.ladyClean);
        Solve("bgSink", p => p.sinkOver);
        Solve("drawer", p => p.drawerOpen);
        Assert.Equal("L_IdleDown", Sequence("drawerOverlay"));
        Solve("knife", p => p.knifeSet);
        Host.Frames(3f);
        Assert.True(Progress.ladyDead && Progress.beenInEvent);
        Assert.False(Progress.ladyClean);
        Assert.Equal("S_SlipDrawerKnife", Sequence("lady"));
        Solve("visitor", p => p.visitorCounter);
        Solve("light", p => p.visitorFridge);
        Solve("thermostat", p => p.thermo == 2);
        Solve("thermostat", p => p.thermo == 3);
        Assert.True(Sources("fan_wav").Single().loop);
        Solve("thermostat", p => p.thermo == 4);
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
        Assert.True(Sources("cat").Single().isPlaying && Sources("cartoon008").Single().isPlaying);
        Assert.NotNull(GameObject.Find("SFX(Clone)"));
        Host.Click("Gear");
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
        Solve("bgVent", p => p.ventFallen);
        Solve("fishtank", p => p.fishEaten);
        Solve("birdcage", p => p.cageOpen);
        Solve("visitortank", p => p.onFloor);
        Host.Click("lashbird");
        Assert.Equal("S_Lash", Sequence("visitorS4"));
        Host.Frames(1f);
        Solve("hideclothes", p => p.inClothes);
        Assert.Equal("L_Eating", Sequence("visitorS4"));
        Solve("eatbird", p => p.birdEaten);
        Solve("hideclothes", p => p.isFlying);
        Assert.Equal(-3, initializeRootSettings.Find("hideclothes").GetComponent<SwfClip>().sortingOrder);
        Solve("bed1", p => p.killedBed1);
        Solve("bed1", p => p.offBed);
        Host.Click("bed2");
        Assert.True(Progress.killedBed2);
        PassTransition("S5");
    }

    [Fact]
    public void S5HumanBreaksInWhenTheDoorStaysOpen()
    {
        Begin(10);
        Host.Frames(5.5f);
        Assert.True(Progress.humanKilled);
        Assert.Equal("L_IdleBroken", Sequence("doorFrame"));
        PassTransition("EndScene");
    }

    static void SetUpTheDryer()
    {
        Begin(10);
        StringWriter log = new StringWriter();
        TextWriter console = Console.Out;
        Console.SetOut(log);
        Host.Click("bgdoor");
        Host.Frames(3f);
        Console.SetOut(console);
        Assert.True(log.ToString().Split('\n').Count(l => l.Contains("playing doorslam")) >= 3);
        Host.Frames(5f);
        Assert.False(Progress.humanKilled);
        Solve("tubfacet", p => p.tubFilled);
        Solve("toiletpaper", p => p.tpLifted);
        Solve("toilet", p => p.toiletFilled);
        Solve("flush", p => p.toiletSpilled);
        Solve("cabinet", p => p.cabinetOpened);
        Solve("cabinet", p => p.dryerLifted);
        Solve("socket", p => p.pluggedIn);
        Solve("sinkfacet", p => p.sinkFilled);
    }

    [Fact]
    public void S5DryerInTheSinkThenTheGunKillsTheAlien()
    {
        SetUpTheDryer();
        Solve("sink", p => p.sinkElectrocuted);
        Solve("guncabinet", p => p.gunLifted);
        Solve("gunshoot", p => p.gunShoot1);
        Solve("gunshoot", p => p.gunShoot2);
        Solve("gunshoot", p => p.gunShoot3);
        Assert.Equal("S_FlipGun", Sequence("gun"));
        Solve("gunshoot", p => p.gunHit1);
        Solve("gunhit", p => p.alienKilled);
        PassTransition("EndScene");
    }

    [Fact]
    public void S5DryerInTheTubElectrocutesTheAlien()
    {
        SetUpTheDryer();
        Solve("tub", p => p.alienElectrocuted && p.tubElectrocuted);
        PassTransition("EndScene");
    }
}
