/*
 * Drives the example program with action words, captures everything it prints by redirecting
 * Console, and checks that text along with a few object states. The engine's scene list, game
 * time, saved ints and the src statics are all static, so each test inherits what earlier ones
 * left behind, and most tests begin with a Level call, which reloads the menu and then the level
 * scene. The helpers either start from Main or, with fromStart false, go on in the current scene.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// The tests play the start's scenes on the engine stand-in, which is static: one class, run in turn.
public class GameTests
{
    // What the start prints, from scene 1 or going on: the screen.
    static string Play(string actions, bool fromStart = true)
    {
        var screen = new StringWriter();
        Console.SetOut(screen);
        // Split() with no argument splits on whitespace, so an empty string gives one empty
        // action, which matches nothing and just runs one frame.
        if (fromStart) Program.Main(actions.Split()); else Program.Play(actions.Split());
        return screen.ToString();
    }

    static string Level(int counter, string actions)
    {
        // The counter is set before Play restarts at the menu and taps next.
        LevelController.levelCounter = counter;
        return Play("next " + actions);
    }

    static void Shows(string screen, params string[] lines) => Array.ForEach(lines, line => Assert.Contains(line, screen));

    /// <summary>
    /// Splitting by the line gives one more piece than it has occurrences, so a length of 2 means
    /// exactly one; e.g. "a X b" split by "X" gives 2 pieces.
    /// </summary>
    static void Once(string screen, string line) => Assert.Equal(2, screen.Split(line).Length);

    static Vector3 Position(string name) => GameObject.Find(name).transform.position;

    static bool Frozen() => GameObject.Find("ChinaBusPlayer").GetComponent<Rigidbody>().isKinematic;

    [Fact]
    public void ColourSelectionKeepsTheColourAndMovesOn()
    {
        Assert.Equal(3, ColorSelection.colorValue);
        // Zeroing timeScale first lets the check below show that choosing a colour sets it back to
        // 1.
        Time.timeScale = 0;
        Play("color 2");
        Assert.Equal(1f, Time.timeScale);
        LevelController.levelCounter = 0;
        Assert.Contains("scene 2 loaded", Play("next", false));
        Assert.Equal(2, ColorSelection.colorValue);
        // Scene 0 has no builder in Program, so after the ad and the load message nothing more is
        // printed.
        Assert.EndsWith("ad QuitorBackPress\nscene 0 loaded\n", Play("back"));
    }

    [Fact]
    public void LevelStartShowsTheLevelMovesTheEnderFromTheSecondOnAndResets()
    {
        Level(0, "");
        Assert.Equal(default, Position("Ender"));
        LevelController.levelCounter = 1;
        Time.timeScale = 0;
        // With the counter at 1 the shown level is Level2, the names being one above the index.
        Shows(Play("levels", false), "Level2 shown", "Loading hidden", "PauseW hidden", "ClearW hidden", "FailW hidden");
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(Position("2D"), Position("Ender"));
        // Once checks that the clear ad is printed a single time even though the next tap follows
        // the clear.
        Once(Play("enter park wait 11 next", false), "ad LevelClearedAD");
    }

    [Fact]
    public void ArrowTurnsToTheTargetGreenUntilTheLast()
    {
        // The Pointer sits at the origin; the bus stop at (10, 0, 0) gives a forward of (1, 0, 0)
        // and the drop point at (0, 0, 100) gives (0, 0, 1).
        DestinationPointer.currentDestination = 1;
        Assert.Contains("Arrow green", Level(0, ""));
        Assert.Equal(new Vector3(1, 0, 0), GameObject.Find("Pointer").transform.forward);
        Assert.Contains("Arrow red", Level(1, ""));
        Assert.Equal(new Vector3(0, 0, 1), GameObject.Find("Pointer").transform.forward);
    }

    [Fact]
    public void ParkingHintShowsWhileTheBusStaysInTheDropPoint()
    {
        Assert.Contains("ParkingImg shown", Level(0, "enter"));
        Assert.Contains("ParkingImg hidden", Play("leave", false));
    }

    [Fact]
    public void ParkingDropsThePassengersOffAndClearsTheLevel()
    {
        Shows(Level(0, "enter park"), "Pointer hidden", "RCCCanvas Canvas False", "ParkingImg hidden", "Passenger FC1 True",
            "FrontDoor OpenDoor True", "BusStair StairControl True");
        Assert.True(GameObject.Find("Passenger").GetComponent<SWS.splineMove>().enabled);
        // Each "wait 5" runs 10 frames of 0.5 s; the doors close within the first ten and the
        // clear comes only within the next ten.
        Shows(Play("wait 5", false), "FrontDoor OpenDoor False", "BusStair StairControl False");
        Assert.False(GamePlayController.clearBool);
        Play("wait 5", false);
        Assert.True(GamePlayController.clearBool);
    }

    [Fact]
    public void HittingAnObstacleOrTrafficFailsTheLevel()
    {
        foreach (var hit in new[] { "crash", "accident" })
        {
            // "wait 1" is 2 frames, enough for the fail window and its ad to appear.
            var screen = Level(0, hit + " wait 1");
            Once(screen, "ad LevelFailedAD");
            Shows(screen, "FailW shown", "FailW Status True", "RCCCanvas Canvas False");
        }
    }

    [Fact]
    public void ClearingTheFurthestLevelSavesTheNextAndAnEarlierOneNothing()
    {
        // Resetting the saved level makes level 0 the furthest, so clearing it saves 1; clearing
        // level 0 again then saves nothing.
        PlayerPrefs.SetInt("CurrentLevel", 0);
        var screen = Level(0, "enter park wait 11");
        Once(screen, "ad LevelClearedAD");
        Shows(screen, "ClearW shown", "ClearW Status True", "saved CurrentLevel 1");
        Assert.Equal(1, LevelController.levelCounter);
        Assert.DoesNotContain("saved", Level(0, "enter park wait 11"));
        Assert.Equal(1, LevelController.levelCounter);
    }

    [Fact]
    public void PauseFreezesTheBusAndResumeFreesIt()
    {
        Shows(Level(0, "pause"), "ad LevelPausedAD", "PauseW shown", "PauseW Status True", "RCCCanvas Canvas False");
        Assert.True(Frozen());
        var screen = Play("resume", false);
        Assert.False(Frozen());
        Assert.Contains("PauseW Status False", screen);
        Assert.DoesNotContain("Canvas True", screen);
        // The driving canvas comes back only on a frame after resume, not within the resume step
        // itself.
        Assert.Contains("RCCCanvas Canvas True", Play("wait 1", false));
    }

    [Fact]
    public void ReplayStartsTheLevelAfreshAndNextLoadsALevel()
    {
        Level(0, "crash accident");
        var screen = Play("replay wait 1", false);
        Shows(screen, "FailW Status False", "scene 2 loaded");
        // Both hits happened before replay, so no fail ad may appear after it.
        Assert.DoesNotContain("LevelFailedAD", screen);
        Assert.Contains("scene 2 loaded", Play("next", false));
    }

    [Fact]
    public void HomeShowsLoadingThenTheAdThenTheMenu()
    {
        Assert.Contains("Loading shown", Level(0, "home"));
        var screen = Play("wait 1", false);
        Assert.Contains("ad ShowInterstitial", screen);
        // Two frames after home are too few for the menu; the further 6 frames load scene 0.
        Assert.DoesNotContain("scene 0", screen);
        Assert.Contains("scene 0 loaded", Play("wait 3", false));
    }

    [Fact]
    public void AFailBlocksTheClearAndAnEndedLevelOpensNoPauseWindow()
    {
        var screen = Level(0, "crash enter park wait 11 pause");
        Once(screen, "ad LevelFailedAD");
        Assert.DoesNotContain("LevelClearedAD", screen);
        Assert.DoesNotContain("PauseW shown", screen);
        Assert.True(Frozen());
        Assert.DoesNotContain("PauseW shown", Level(0, "enter park wait 11 pause"));
        Assert.True(Frozen());
    }

    [Fact]
    public void OnlyTheBusShowsTheHintAndAfterParkingNothingReopens()
    {
        Level(0, "");
        // A trigger stay from the car's collider must leave the hint hidden, and Find skips
        // inactive objects, so it returns null.
        GameObject.Find("DropPoint").SendMessage("OnTriggerStay", GameObject.Find("Car").GetComponent<BoxCollider>());
        Assert.Null(GameObject.Find("ParkingImg"));
        // Leaving and entering again after parking must not show the hint or open the doors a
        // second time.
        var screen = Play("enter park leave enter wait 6", false);
        Once(screen, "ParkingImg shown");
        Once(screen, "FrontDoor OpenDoor True");
    }
}
