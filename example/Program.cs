// The start: plays the game on the engine stand-in as a user on an Android phone (480x320) would,
// from the intro screen through level 1 of East to the next track, and prints one line for each
// thing that happened, as the game's scripts computed it.
using System;
using UnityEngine;

public static class Program
{
    /// <summary>
    /// Counts the frames run through Until and Frames, and every line Say prints starts with it.
    /// Host.Frame calls made any other way would not be counted.
    /// </summary>
    static int frame;

    static void Say(string line) { Console.WriteLine("[frame " + frame + "] " + line); }

    /// <summary>
    /// Checks done before each frame and stops at the first check that holds, so at most `most`
    /// frames run. A last check after the loop gives the result. No caller here looks at that
    /// result, so when a wait runs out the next line just prints whatever state it finds.
    /// </summary>
    static bool Until(Func<bool> done, int most)
    {
        for (int i = 0; i < most; i++)
        {
            if (done()) return true;
            Host.Frame();
            frame++;
        }
        return done();
    }

    /// <summary>
    /// Done never holds, so exactly count frames run. Each one moves game time on by 0.02 seconds
    /// times the current time scale.
    /// </summary>
    static void Frames(int count) { Until(() => false, count); }

    static string Vec(Vector3 v) { return "(" + v.x.ToString("0.00") + ", " + v.y.ToString("0.00") + ", " + v.z.ToString("0.00") + ")"; }

    public static int Main(string[] args)
    {
        // Host starts with EchoLog true, so the log echo is off unless the first argument is
        // --log.
        Host.EchoLog = args.Length > 0 && args[0] == "--log";
        Host.Platform = RuntimePlatform.Android;
        Host.ScreenSize(480, 320);
        // Replaces Host's System.Random with one seeded with 7, so anything that draws from it
        // gets the same sequence on every run.
        Host.Seed(7);
        // A phone lying flat with its screen up reads (0, 0, -1). This is set before the intro
        // scene, so whatever reads the accelerometer there sees a level device.
        Host.Acceleration = new Vector3(0, 0, -1);
        // Must come before any LoadLevel. LoadLevel builds a scene only when a builder is
        // registered under its name; otherwise it just empties the scene.
        Scenes.Register();
        Say("settings file " + Host.PrefsFile);

        // LoadLevel builds the scene at once. The new behaviours get Awake and Start only in the
        // next frame's StartPending, which is why one frame runs before the controller's values
        // are read.
        Host.LoadLevel("introscreen");
        Say("scene " + Host.Scene);
        Frames(1);
        Say(GameController.FirstLaunch == 1
            ? "later launch: settings read back, sensitivity " + GameController.Sensib + ", hydrogen " + GameController.HydrogenLeft + " in the tank, " + GameController.TotalHydrogen + " in reserve"
            : "first launch: defaults written, sensitivity " + PlayerPrefs.GetFloat("Sensit") + ", hydrogen " + PlayerPrefs.GetInt("NumSvL"));
        Say("device: fourthGen " + GameController.fourthGen + ", iPad " + GameController.oniPad + ", accelerometer calibrated, invertedZ " + GameController.invertedZ);
        // A scene change a script asks for is applied at the end of the frame that asked. So this
        // loop ends on the first check after the intro moves on. 1000 frames is 20 seconds of game
        // time at time scale 1.
        Until(() => Host.Scene != "introscreen", 1000);
        Say("intro screen done: world " + GameController.ActualWorld + " level " + GameController.ActualLevel + ", scene " + Host.Scene);
        Until(() => Host.Scene != "DummyScene", 5);
        // The first of these frames wakes and starts the level's behaviours, and the second lets
        // them run a full Update.
        Frames(2);
        Say("scene " + Host.Scene + ", intro clip " + RigidController.animationString);
        GameObject player = GameObject.Find("Player");
        Rigidbody body = player.rigidbody;
        // altName is indexed by level first, counted from 1, so level 1 reads row 0, and then by
        // world.
        Say("track " + GameController.altName[GameController.ActualLevel - 1][GameController.ActualWorld] + ", hydrogen after refill " + GameController.HydrogenLeft + ", reserve " + GameController.TotalHydrogen);
        Frames(60);
        // Drawn is cleared before every OnGUI pass, so it lists only what the last frame drew. The
        // window may still be empty at this point.
        Say("skip hint alpha " + GameObject.Find("GUIskipinfo").guiTexture.color.a.ToString("0.00") + ", level-name window: " + string.Join(" | ", Host.Drawn.FindAll(d => d.StartsWith("Label"))));
        Until(() => Host.Drawn.Exists(d => d.StartsWith("Label Target Time")), 400);
        Say("level-name window: " + string.Join(" | ", Host.Drawn.FindAll(d => d.StartsWith("Label"))));
        // Touches stay in place until they are replaced. So they are cleared after one frame;
        // otherwise the same two Began touches would be seen again on every frame.
        Host.Touches(Host.Touch(100, 100, TouchPhase.Began), Host.Touch(300, 100, TouchPhase.Began));
        Frames(1);
        Host.Touches();
        Say("two fingers skip the intro: Ready shown " + GameObject.Find("GUIready").guiTexture.enabled);
        Until(() => GameObject.Find("GUIgo").guiTexture.enabled, 200);
        Say("cue Go");
        GameObject timer = GameObject.Find("GUItime");
        // GUITimer is added disabled. It gets its Start, which sets startTime, only on the first
        // frame after something enables it.
        Until(() => timer.GetComponent<GUITimer>().enabled, 100);
        Say("spawned at " + Vec(player.transform.position) + ", gravity on " + body.useGravity + ", ring spawned " + (GameObject.Find("Ring(Clone)") != null));

        GameObject track = GameObject.Find("Track");
        // Collide passes the player's own position as the contact point and up as the normal the
        // player sees. The track gets the reversed normal.
        Host.Collide(player, track, Vector3.up, "Enter");
        Frames(10);
        Say("landed on the track: grounded " + RigidController.grounded + ", timer " + timer.guiText.text + ", speed text shown " + GameObject.Find("GUImph").guiText.enabled);

        Host.Acceleration = new Vector3(0.3f, -0.2f, -0.93f);
        // 300 frames is six seconds of tilted play.
        Frames(300);
        Say("tilt steers: dir " + Vec(RigidController.dir) + ", gravity " + Vec(Physics.gravity));
        Host.Acceleration = new Vector3(0, 0, -1);
        Frames(30);

        // (240, 160) is the middle of the 480x320 screen.
        Host.Touches(Host.Touch(240, 160, TouchPhase.Began));
        Frames(1);
        Host.Touches();
        Say("tap jumps: vertical speed " + body.velocity.y.ToString("0.00"));
        // Frames never move or accelerate bodies. So the velocity is set by hand, giving the boost
        // a known forward speed of 8 to start from.
        body.velocity = new Vector3(0, 0, 8);

        int hydrogen = GameController.HydrogenLeft;
        // Screen coordinates start at the bottom left, so (30, 30) is near the bottom-left corner.
        // The Stationary touch is seen on all 25 frames because touches persist until they are
        // cleared below.
        Host.Touches(Host.Touch(30, 30, TouchPhase.Stationary));
        Frames(25);
        Say("boost held 25 steps: hydrogen " + hydrogen + " -> " + GameController.HydrogenLeft + ", speed " + body.velocity.z.ToString("0.00") + ", trail " + player.GetComponentInChildren(typeof(TrailRenderer)).renderer.material.name);
        Material gauge = GameObject.Find("BoostGauge").renderer.sharedMaterial;
        Say("fuel gauge: tile offset " + gauge.GetTextureOffset("_MainTex").x.ToString("0.000") + ", colour (" + gauge.color.r + ", " + gauge.color.g + ", " + gauge.color.b + ")");
        Host.Touches();
        Frames(2);

        GameObject danger = GameObject.Find("DangerHole");
        // Host moves nothing by itself, so the player is placed by hand before each trigger is
        // sent.
        player.transform.position = new Vector3(0, 1, 10);
        Host.Trigger(danger, player);
        Say("danger balloon shown " + GameObject.Find("BalloonHoleDanger").guiTexture.enabled);
        player.transform.position = new Vector3(0, 1, 20);
        Frames(5);
        // If the bonus moves startTime forward by 5 when the trigger arrives, the one frame after
        // it adds 0.02 seconds. For example, 0'30''.00 would become 0'25''.02.
        string before = timer.guiText.text;
        Host.Trigger(GameObject.Find("TimeBonus5"), player);
        Frames(1);
        Say("time bonus: timer " + before + " -> " + timer.guiText.text);

        GameObject checkpoint = GameObject.Find("Checkpoint1");
        player.transform.position = new Vector3(0, 1, 40);
        Host.Trigger(checkpoint, player);
        Frames(1);
        Say("checkpoint passed: current " + Respawn.currentRespawn.name + ", sprite shown " + GameObject.Find("GUIFcheckpoint").renderer.enabled);

        // Collide reports the player's current position, so the scripts see the ball leave the
        // track at y 12 and land at y 1, a drop of 11 units between the two contacts.
        player.transform.position = new Vector3(0, 12, 50);
        Host.Collide(player, track, Vector3.up, "Exit");
        player.transform.position = new Vector3(0, 1, 52);
        Host.Collide(player, track, Vector3.up, "Enter");
        Say("hard fall from 12: crash " + (RigidController.AboutToDie > 0) + ", health " + ThirdPersonStatus.health);
        // Gives the death and respawn up to 60 frames, or 1.2 seconds of game time.
        Until(() => RigidController.AboutToDie == 0, 60);
        Say("died and came back at " + Vec(player.transform.position) + " (checkpoint " + Vec(checkpoint.transform.position) + "), health " + ThirdPersonStatus.health + ", timer " + timer.guiText.text);

        Frames(20);
        player.transform.position = new Vector3(0, 1, 80);
        Host.Trigger(GameObject.Find("EndLevel"), player);
        // The saved keys are this prefix, the world's WorldStrings entry followed by the level
        // number, with _score, _unlocked or _time added.
        string prefix = GameController.WorldStrings[GameController.ActualWorld] + GameController.ActualLevel;
        Say("finish: time " + GameObject.Find("ENDtime").guiText.text + ", local best " + PlayerPrefs.GetInt(prefix + "_score")
            + (GameObject.Find("GUIendOK").guiTexture.enabled ? ", passed" : ", failed") + ", keys " + prefix + "_unlocked=" + PlayerPrefs.GetInt(prefix + "_unlocked")
            + " " + prefix + "_time=" + PlayerPrefs.GetString(prefix + "_time"));
        // The openFeint field is cast to OpenFeintFacade to read the list of calls it recorded.
        Say("OpenFeint: " + string.Join(", ", ((OpenFeintFacade)GameController.openFeint).Calls));
        Until(() => Host.Drawn.Contains("Button NEXT TRACK"), 400);
        Say("end screen: " + string.Join(", ", Host.Drawn.FindAll(d => d.StartsWith("Button"))) + ", time scale " + Time.timeScale);

        // Press holds the button for the next frame only. The end screen's OnGUI sees it during
        // that frame, and then the press is cleared.
        Host.Press("NEXT TRACK");
        Frames(1);
        Say("NEXT TRACK: scene " + Host.Scene + ", level " + GameController.ActualLevel);
        Until(() => Host.Scene != "DummyScene", 5);
        Frames(1);
        Say("scene " + Host.Scene + ", track " + GameController.altName[GameController.ActualLevel - 1][GameController.ActualWorld] + ", intro clip " + RigidController.animationString);

        // Quit sends OnApplicationQuit to every behaviour that has had Awake, kept objects
        // included. Nothing is unloaded, so the keys read next show what those handlers left.
        Host.Quit();
        Say("quit: settings written back (hydrogen " + PlayerPrefs.GetInt("NumSvL") + ", reserve " + PlayerPrefs.GetInt("NumTvL") + "), OpenFeint disposed");
        return 0;
    }
}
