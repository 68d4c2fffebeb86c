// Shared set-up for the tests: a clean stand-in world, fresh PlayerPrefs, the game's static state
// as a new launch has it, and the example's scenes.
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The static constructor runs once before the first use, turning log echo off and registering the
/// scenes that every test loads.
/// </summary>
public static class Play
{
    static Play()
    {
        Host.EchoLog = false;
        Scenes.Register();
    }

    /// <summary>
    /// The defaults are Android at 480x320, and the corner coordinates in the tests assume that
    /// screen size.
    /// </summary>
    public static void Fresh(RuntimePlatform platform = RuntimePlatform.Android, int width = 480, int height = 320)
    {
        Host.Clear();
        Host.PrefsFile = Path.Combine(Path.GetTempPath(), "marble-tests-playerprefs.txt");
        // File.Delete does nothing when the file is absent, so the first run needs no special
        // case.
        File.Delete(Host.PrefsFile);
        Host.Platform = platform;
        Host.ScreenSize(width, height);
        // A fixed seed makes random choices repeat from run to run.
        Host.Seed(1);
        // The vector (0, 0, -1) is a device lying flat with its screen up, so there is no tilt.
        Host.Acceleration = new Vector3(0, 0, -1);
        // Static fields outlive a single test, so every value the tests change is reset here. Each
        // test then sets only what it needs before loading.
        GameController.ActualWorld = 3; GameController.ActualLevel = 1; GameController.PhysMat = 0;
        GameController.oniPad = GameController.fourthGen = false;
        GameController.OFLoggedIn = GameController.ChallengeActive = false;
        GameController.PlayerRank = 0; GameController.openFeint = null;
        GameController.HydrogenLeft = 100; GameController.TotalHydrogen = 5000; GameController.hTankCapacity = 100; GameController.hAutoRefill = 1;
        GameController.calibrationMatrix = Matrix4x4.identity; GameController.invertedZ = false;
        GameController.Sensib = 30; GameController.Smoothing = 0; GameController.BallMass = 20; GameController.CameraTiltBolInt = 1;
        RigidController.tutStarted = RigidController.tutHud = RigidController.tutCheck = RigidController.tutCurve = 0;
        RigidController.tutHole = RigidController.tutSlope = RigidController.tutDanger = RigidController.tutTimeBonus = 0;
        RigidController.isDrunk = RigidController.AboutToDie = 0;
        RigidController.grounded = RigidController.InvertControls = false;
        RigidController.dir = Vector3.zero;
        ThirdPersonStatus.health = 12;
        SpecialFollow.altezza = 2; SpecialFollow.distanza = 0;
        TrigUfo.activated = false;
        GUIHUD.fadeIn = GUIHUD.fadeOut = GUImph.fadeIn = GUImph.fadeOut = false;
    }

    public static void Frames(int count) { Host.Frames(count); }

    public static void Until(Func<bool> done, int most = 2000)
    {
        // The condition is checked before each frame, so no frame runs if it already holds. If it
        // still fails after most frames, the assert fails the test.
        for (int i = 0; i < most && !done(); i++) Host.Frame();
        Assert.True(done());
    }

    public static GameObject Find(string name) { return GameObject.Find(name); }

    /// <summary>
    /// Throws a NullReferenceException when no object has that name.
    /// </summary>
    public static T Get<T>(string name) where T : Component { return GameObject.Find(name).GetComponent<T>(); }

    // The settings object alone, woken and started, as the intro screen leaves it.
    public static GameController Controller()
    {
        // One frame lets the settings object start.
        Scenes.Controller();
        Host.Frame();
        return Get<GameController>("GameControllerObj");
    }

    // A level scene loaded and started, the intro still running.
    public static GameObject Level(string scene = "Level01_East")
    {
        // Runs two frames in all: one for the settings object and one after the scene loads.
        Controller();
        Host.LoadLevel(scene);
        Host.Frame();
        return Find("Player");
    }

    // A level with the intro skipped and the ball spawned on the track.
    public static GameObject Spawned(string scene = "Level01_East", int introFrames = 0)
    {
        GameObject player = Level(scene);
        // The extra intro frames run before space is pressed, so a test can skip at a chosen
        // point.
        Host.Frames(introFrames);
        Host.KeyDown("space");
        Until(() => Get<GUITimer>("GUItime").enabled);
        // The enter contact marks the ball as grounded before the last frame runs.
        Host.Collide(player, Find("Track"), Vector3.up, "Enter");
        Host.Frame();
        return player;
    }

    public static void Tap(float x, float y, TouchPhase phase = TouchPhase.Began)
    {
        // The touches are cleared after the frame so the tap isn't read again on later frames.
        Host.Touches(Host.Touch(x, y, phase));
        Host.Frame();
        Host.Touches();
    }

    public static int Count(string name)
    {
        // Counts every Transform with that name, so several clones all add to the total.
        return Array.FindAll(UnityEngine.Object.FindObjectsOfType(typeof(Transform)), t => t.name == name).Length;
    }

    public static bool Drew(string what) { return Host.Drawn.Contains(what); }
}
