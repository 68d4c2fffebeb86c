// Jobs 8-20: playing a level, RigidController with the scene.
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class LevelTests
{
    /// <summary>
    /// Looked up on every use instead of being cached, because each test loads a new scene, and a
    /// stored Rigidbody would belong to an earlier test's player.
    /// </summary>
    static Rigidbody Body { get { return Play.Get<Rigidbody>("Player"); } }


    /// <summary>
    /// Packs the run timer as minutes * 10000 + seconds * 100 + hundredths and subtracts that from
    /// 10000, so a faster run gives a larger value. For 0'2''.50 the packed time is 250 and Margin
    /// is 9750. Tests compare it with the saved East1_score.
    /// </summary>
    static int Margin { get { return 10000 - (GUITimer.minutes * 10000 + GUITimer.seconds * 100 + GUITimer.fraction); } }

    /// <summary>
    /// Keeps only the GUI labels from the host's log of drawn items. The level-name window tests
    /// compare these as whole lists.
    /// </summary>
    static List<string> Labels() { return Host.Drawn.FindAll(d => d.StartsWith("Label ")); }

    [Fact]
    public void LevelStartRefillsTheTankCountsDownAndSpawnsTheBall()
    {
        Play.Fresh();
        // The tank starts at 30 with 250 in reserve. The level start fills the tank to 100 and
        // saves 180 under NumTvL, which is the reserve less the 70 moved into the tank.
        GameController.HydrogenLeft = 30;
        GameController.TotalHydrogen = 250;
        GameObject player = Play.Level();
        Assert.Equal("MainCam_Start_East_Level01", RigidController.animationString);
        Assert.Equal(100, GameController.HydrogenLeft);
        Assert.Equal(180, PlayerPrefs.GetInt("NumTvL"));
        Assert.Equal("Space Marble", player.collider.material.name);
        Assert.Equal(20, Body.mass);
        Assert.False(Body.useGravity);
        // Level has already run its frames, so this counts from there. The skip hint is at half
        // alpha 49 frames later.
        Play.Frames(49);
        Assert.Equal(0.5f, Play.Get<GUITexture>("GUIskipinfo").color.a);
        // GUIready is still off after 49 + 1299 frames and turns on with the next frame, which
        // pins the intro length to that exact frame.
        Play.Frames(1299);
        Assert.False(Play.Get<GUITexture>("GUIready").enabled);
        Play.Frames(1);
        Assert.True(Play.Get<GUITexture>("GUIready").enabled);
        Assert.True(Play.Get<AudioSource>("GUIready").isPlaying);
        // GUIgo follows GUIready by 100 frames. Fifty frames after that, the ball sits at the
        // spawn point with gravity on and the timer, speed and HUD pieces enabled.
        Play.Frames(100);
        Assert.True(Play.Get<GUITexture>("GUIgo").enabled);
        Play.Frames(50);
        Assert.Equal(new Vector3(0, 1, 0), player.transform.position);
        Assert.True(Body.useGravity);
        Assert.True(Play.Get<GUITimer>("GUItime").enabled && Play.Get<GUImph>("GUImph").enabled && Play.Get<GUIHUD>("GUIHUD").enabled);
        Assert.NotNull(Play.Find("Ring(Clone)"));
    }

    [Fact]
    public void TwoFingersOrSpaceSkipTheIntroToReady()
    {
        Play.Fresh();
        Play.Level();
        // One touch beginning while a second is held counts as the two-finger skip, and it takes
        // effect within a single frame.
        Host.Touches(Host.Touch(10, 10, TouchPhase.Began), Host.Touch(300, 10, TouchPhase.Stationary));
        Play.Frames(1);
        Assert.True(Play.Get<GUITexture>("GUIready").enabled);
        Assert.False(Play.Get<GUITexture>("GUIskipinfo").enabled);
        // The skip moves the camera animation on to 85% of its length instead of stopping it.
        Assert.Equal(0.85f, Play.Get<Animation>("Main Camera")[RigidController.animationString].normalizedTime);
        Play.Frames(100);
        Assert.True(Play.Get<GUITexture>("GUIgo").enabled);
    }

    /// <summary>
    /// Both rows check that the grey default ball is removed. They also check that the model's
    /// material, layer 8, collider radius and physic material follow PhysMat.
    /// </summary>
    [Theory]
    [InlineData(7, "balls/ballSoccer", 0.6f, "Soccer ball")]
    [InlineData(5, "balls/ballBasket", 0.85f, "Basketball")]
    public void PhysMatPicksTheBallModelColliderAndMaterial(int physMat, string model, float radius, string material)
    {
        Play.Fresh();
        GameController.PhysMat = physMat;
        GameObject player = Play.Level();
        Assert.Null(Play.Find("Grey_color"));
        // Substring(6) drops the "balls/" folder prefix, leaving the material name such as
        // "ballSoccer".
        Assert.Equal(model.Substring(6), Play.Find("playerobj").renderer.sharedMaterial.name);
        Assert.Equal(8, Play.Find("playerobj").layer);
        Assert.Equal(radius, player.GetComponent<SphereCollider>().radius);
        Assert.Equal(material, player.collider.material.name);
    }

    /// <summary>
    /// In row one, 30 + 50 fits under the 100 tank, so the whole reserve moves and the result is 80
    /// and 0. In row two, 70 needs only 30 more, so 60 - 30 leaves 30 in reserve.
    /// </summary>
    [Theory]
    [InlineData(30, 50, 80, 0)]
    [InlineData(70, 60, 100, 30)]
    public void AutoRefillTakesOnlyTheRoomLeftInTheTank(int left, int reserve, int tank, int reserveAfter)
    {
        Play.Fresh();
        GameController.HydrogenLeft = left;
        GameController.TotalHydrogen = reserve;
        Play.Level();
        Assert.Equal(tank, GameController.HydrogenLeft);
        Assert.Equal(reserveAfter, GameController.TotalHydrogen);
    }

    [Fact]
    public void TiltSteersThroughGravityWhileGroundedAndNotInTheAir()
    {
        Play.Fresh();
        GameObject player = Play.Spawned();
        // The tilt is held for 100 frames so that any smoothing has settled before dir is read.
        Host.Acceleration = new Vector3(0.3f, -0.2f, -0.93f);
        Play.Frames(100);
        Assert.Equal(0.2f, RigidController.dir.x, 3);
        Assert.Equal(0.225f, RigidController.dir.z);
        // The expected gravity equals dir times 30, which is the Sensib value Play.Fresh sets: 0.2
        // * 30 = 6 and 0.225 * 30 = 6.75.
        Assert.Equal(6f, Physics.gravity.x, 2);
        Assert.Equal(6.75f, Physics.gravity.z, 3);
        // Leaving the track makes the ball airborne, after which the tilt no longer feeds gravity
        // on x or z.
        Host.Collide(player, Play.Find("Track"), Vector3.up, "Exit");
        Play.Frames(1);
        Assert.Equal(0, Physics.gravity.x);
        Assert.Equal(0, Physics.gravity.z);
    }

    [Fact]
    public void OnTheDesktopTheMouseSteers()
    {
        // On a non-mobile platform, spawning locks the cursor, and steering comes from the mouse
        // axes instead of acceleration.
        Play.Fresh(RuntimePlatform.WindowsPlayer);
        Play.Spawned();
        Assert.True(Screen.lockCursor);
        Host.Axis("Mouse X", -0.5f);
        Host.Axis("Mouse Y", -0.1f);
        Play.Frames(2);
        // Two frames of mouse movement give these dir values, and 0.1 * 30 gives the expected 3 on
        // gravity z.
        Assert.Equal(0.225f, RigidController.dir.x);
        Assert.Equal(0.1f, RigidController.dir.z, 4);
        Assert.Equal(3f, Physics.gravity.z, 3);
    }

    [Fact]
    public void ATapJumpsWhileGrounded()
    {
        Play.Fresh();
        Play.Spawned();
        // The tap lands in the middle of the 480x320 screen, away from the pause, boost and
        // recalibrate corners used elsewhere.
        Play.Tap(240, 160);
        Assert.Equal(5, Body.velocity.y);
        Assert.Contains("jump", Host.Sounds);
        // A jump costs one health point from the 12 that Play.Fresh sets.
        Assert.Equal(13, ThirdPersonStatus.health);
    }

    [Fact]
    public void JumpsWaitFiveStepsAndAreAllowedJustAfterLeavingTheGround()
    {
        Play.Fresh();
        GameObject player = Play.Spawned();
        // A second tap two frames after the first jump is refused. Three frames later the ball
        // leaves the ground, and a tap three frames into the air is still accepted. After five
        // more airborne frames, a tap is refused.
        Play.Tap(240, 160);
        Play.Frames(2);
        Play.Tap(240, 160);
        Assert.Single(Host.Sounds.FindAll(s => s == "jump"));
        Play.Frames(3);
        Host.Collide(player, Play.Find("Track"), Vector3.up, "Exit");
        Play.Frames(3);
        Play.Tap(240, 160);
        Assert.Equal(2, Host.Sounds.FindAll(s => s == "jump").Count);
        Play.Frames(5);
        Play.Tap(240, 160);
        Assert.Equal(2, Host.Sounds.FindAll(s => s == "jump").Count);
    }

    [Fact]
    public void OnTheDesktopSpaceJumpsUpToFiveStepsAfterLeavingTheGround()
    {
        Play.Fresh(RuntimePlatform.WindowsPlayer);
        GameObject player = Play.Spawned();
        // Space is read on the fifth frame after leaving the ground, counting the four waiting
        // frames plus the one that reads the key, and it still jumps. Velocity is then zeroed so
        // the test can show that an immediate second press does nothing.
        Host.Collide(player, Play.Find("Track"), Vector3.up, "Exit");
        Play.Frames(4);
        Host.KeyDown("space");
        Play.Frames(1);
        Assert.Equal(5, Body.velocity.y);
        Body.velocity = Vector3.zero;
        Host.KeyDown("space");
        Play.Frames(1);
        Assert.Equal(0, Body.velocity.y);
    }

    [Fact]
    public void HoldingTheBoostCornerSpendsHydrogenAndSpeedsTheBall()
    {
        Play.Fresh();
        GameObject player = Play.Spawned();
        TrailRenderer trail = Play.Get<TrailRenderer>("Pivot_scia");
        // Boost is checked only once the HUD has finished fading in.
        Play.Until(() => !GUIHUD.fadeIn);
        Body.velocity = new Vector3(0, 0, 8);
        // The top-left boost corner is touched for one Began frame and then nine Stationary
        // frames, ten frames in all.
        Host.Touches(Host.Touch(30, 30, TouchPhase.Began));
        Play.Frames(1);
        Host.Touches(Host.Touch(30, 30, TouchPhase.Stationary));
        Play.Frames(9);
        // The ten frames cost one unit each, taking the tank from 100 to 90. Each frame also
        // multiplies speed by 1.025, so z goes from 8 to about 10.24.
        Assert.Equal(90, GameController.HydrogenLeft);
        Assert.Equal(8 * Mathf.Abs((float)System.Math.Pow(1.025, 10)), Body.velocity.z, 3);
        Assert.Equal("trailboost", trail.material.name);
        Assert.Equal("boost", player.audio.clip.name);
        Assert.Contains("boostStart", Host.Sounds);
        // The flash button's red falls from 0.85 by 1/166 for each frame the corner is held, and
        // here it is held for 10 frames.
        Assert.Equal(0.85f - 10 / 166f, Play.Get<GUITexture>("GUIflashbut").color.r, 4);
        Host.Touches(Host.Touch(30, 30, TouchPhase.Ended));
        Play.Frames(1);
        Assert.Equal("trail", trail.material.name);
        // With an empty tank, holding the corner again dims the button to 0.25 and keeps the
        // rolling sound instead of the boost sound.
        GameController.HydrogenLeft = 0;
        Host.Touches(Host.Touch(30, 30, TouchPhase.Stationary));
        Play.Frames(1);
        Assert.Equal(0.25f, Play.Get<GUITexture>("GUIflashbut").color.r);
        Assert.Equal("rolling", player.audio.clip.name);
    }

    [Theory]
    [InlineData(100, 60, 5, 0.31f)]
    [InlineData(200, 10, 6, 1f)]
    [InlineData(100, 0, 7, 0.31f)]
    public void TheFuelGaugeTileAndColourFollowTheTank(int capacity, int left, int tile, float red)
    {
        Play.Fresh();
        Play.Level();
        GameController.hTankCapacity = capacity;
        GameController.HydrogenLeft = left;
        Play.Frames(1);
        GameObject gauge = Play.Find("BoostGauge");
        Assert.Equal(new Vector2(tile * 0.125f, 0), gauge.renderer.sharedMaterial.GetTextureOffset("_MainTex"));
        Assert.Equal(new Vector2(0.125f, 1), gauge.renderer.sharedMaterial.GetTextureScale("_MainTex"));
        Assert.Equal(red, gauge.renderer.sharedMaterial.color.r);
    }

    [Fact]
    public void TheTopLeftCornerPausesAndResumeRestoresTime()
    {
        Play.Fresh();
        Play.Spawned();
        // The point (20, 300) is the top-left corner of a 480x320 screen, because touch y counts
        // up from the bottom.
        Play.Tap(20, 300);
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(0, Time.fixedDeltaTime);
        Assert.True(Play.Get<GUITexture>("GUIgamemenu").enabled);
        // The pause menu shows the target time 1'0''.00 as a label.
        Assert.True(Play.Drew("Label 1'0''.00"));
        Host.Press("OFach");
        Host.Press("OFlb");
        Play.Frames(1);
        // The facade records the two button presses after its init call, in the order they were
        // pressed.
        Assert.Equal(new[] { "Init Mad O Ball 3D Zero", "LaunchAchievements", "LaunchDashboardWithLeaderboardID 736377" }, ((OpenFeintFacade)GameController.openFeint).Calls);
        Host.Press("RESUME");
        Play.Frames(1);
        Assert.Equal(1, Time.timeScale);
        // Resume restores the 0.02 fixed step as well as a time scale of 1.
        Assert.Equal(0.02f, Time.fixedDeltaTime);
        Assert.False(Play.Get<GUITexture>("GUIgamemenu").enabled);
    }

    [Theory]
    [InlineData("RESTART", 1, "DummyScene", 1)]
    [InlineData("NEXT TRACK", 1, "DummyScene", 6)]
    [InlineData("NEXT TRACK", 8, "logoscreen", 9)]
    public void PauseMenuButtonsLoadTheNextScene(string button, int level, string scene, int nextLevel)
    {
        Play.Fresh();
        // The scene name is built from the level number, for example "Level08_East" for the last
        // row.
        Play.Spawned("Level0" + level + "_East");
        GameController.ActualLevel = level;
        Play.Tap(20, 300);
        Host.Press(button);
        Play.Frames(1);
        Assert.Equal(scene, Host.Scene);
        Assert.Equal(nextLevel, GameController.ActualLevel);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void OnTheDesktopTabPausesAndEscapeResumes()
    {
        Play.Fresh(RuntimePlatform.WindowsPlayer);
        Play.Spawned();
        Host.KeyDown("tab");
        Play.Frames(1);
        Assert.Equal(0, Time.timeScale);
        Host.KeyDown("escape");
        Play.Frames(1);
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(0.02f, Time.fixedDeltaTime);
    }

    [Fact]
    public void TheTopRightCornerRecalibrates()
    {
        Play.Fresh();
        Play.Spawned();
        // The vector (0.5, 0, -0.866) has unit length, so it is a device held at a 30-degree tilt.
        // After the tap, FixAcceleration maps that held pose to -1 on z, as if it were lying flat.
        Vector3 held = new Vector3(0.5f, 0, -0.866f);
        Host.Acceleration = held;
        Play.Tap(450, 300);
        Assert.True(Play.Get<AudioSource>("GUIHUD").isPlaying);
        Assert.Equal(-1, Play.Get<GameController>("GameControllerObj").FixAcceleration(held).z, 3);
    }

    /// <summary>
    /// The ball is placed height above the track for an exit contact, then put back at track level
    /// for an enter contact, so the game sees a drop of exactly that height.
    /// </summary>
    static void Fall(GameObject player, float height)
    {
        GameObject track = Play.Find("Track");
        player.transform.position = new Vector3(0, 1 + height, 5);
        Host.Collide(player, track, Vector3.up, "Exit");
        player.transform.position = new Vector3(0, 1, 5);
        Host.Collide(player, track, Vector3.up, "Enter");
    }

    [Theory]
    [InlineData(12, 5.5f, "sbriciola(Clone)", "deathCrash")]
    [InlineData(12, 3.5f, "Drunk_Birds(Clone)", "drunk")]
    [InlineData(12, 2.5f, "Puff_Particles(Clone)", "struck")]
    [InlineData(0, 12f, null, null)]
    public void TheFallHeightPicksCrashDrunkOrPuff(int health, float height, string effect, string sound)
    {
        Play.Fresh();
        GameObject player = Play.Spawned();
        ThirdPersonStatus.health = health;
        Host.Sounds.Clear();
        string[] effects = { "sbriciola(Clone)", "Drunk_Birds(Clone)", "Puff_Particles(Clone)" };
        // Counts are taken before the fall, so effects already in the scene don't disturb the
        // comparison.
        int[] before = System.Array.ConvertAll(effects, Play.Count);
        Fall(player, height);
        for (int i = 0; i < effects.Length; i++)
            Assert.Equal(before[i] + (effects[i] == effect ? (i == 1 ? 2 : 1) : 0), Play.Count(effects[i]));
        Assert.Equal(effect == "sbriciola(Clone)" ? 1 : 0, RigidController.AboutToDie);
        Assert.Equal(effect == "Drunk_Birds(Clone)" ? 1 : 0, RigidController.isDrunk);
        // When no sound is expected, the ?? turns this check into "struck was not played".
        Assert.Equal(sound != null, Host.Sounds.Contains(sound ?? "struck"));
    }

    [Fact]
    public void ACrashHidesTheBallAndDiesAfter50Steps()
    {
        Play.Fresh();
        GameObject player = Play.Spawned();
        // A fall of 8 is well above the 5.5 crash case.
        Fall(player, 8);
        // The ball stays hidden for 49 frames. On frame 50 it shows again at the spawn point, and
        // the crash debris is gone.
        Play.Frames(49);
        Assert.False(Play.Get<Renderer>("Grey_color").enabled);
        Play.Frames(1);
        Assert.True(Play.Get<Renderer>("Grey_color").enabled);
        Assert.Equal(new Vector3(0, 1, 0), player.transform.position);
        Assert.Null(Play.Find("sbriciola(Clone)"));
    }

    [Fact]
    public void DrunkBirdsKickSwapAndReverseTheSteeringFollowTheBallAndLeaveAfter500Steps()
    {
        Play.Fresh();
        GameObject player = Play.Spawned();
        // The device is tilted forward so that gravity z is about 6 before the birds hit.
        Host.Acceleration = new Vector3(0, -0.2f, -0.98f);
        Play.Frames(100);
        Fall(player, 4);
        // Zeroing velocity isolates the kick applied on the next frame, which also vibrates the
        // device once.
        Body.velocity = Vector3.zero;
        Play.Frames(1);
        Assert.Equal(1, Host.Vibrations);
        Assert.True(Body.velocity.x > 0 && Body.velocity.z > 0);
        Play.Frames(40);
        // After 40 frames the steering is reversed, so the same forward tilt now gives -6 on z.
        Assert.Equal(0, Physics.gravity.x, 3);
        Assert.Equal(-6, Physics.gravity.z, 3);
        Play.Frames(109);
        // Later the steering moves onto x. The birds stay 0.5 above the ball and leave after 1 +
        // 40 + 109 + 350 = 500 frames, with isDrunk back at 0.
        Assert.True(Physics.gravity.x < -5);
        Assert.Equal(player.transform.position.y + 0.5f, Play.Find("Drunk_Birds(Clone)").transform.position.y, 4);
        Play.Frames(350);
        Assert.Null(Play.Find("Drunk_Birds(Clone)"));
        Assert.Equal(0, RigidController.isDrunk);
    }

    [Fact]
    public void LongAirTimeDrainsHealth()
    {
        Play.Fresh();
        GameObject player = Play.Spawned();
        Host.Collide(player, Play.Find("Track"), Vector3.up, "Exit");
        // Ten airborne frames leave health at 12, and the eleventh frame takes one point.
        Play.Frames(10);
        Assert.Equal(12, ThirdPersonStatus.health);
        Play.Frames(1);
        Assert.Equal(11, ThirdPersonStatus.health);
    }

    [Fact]
    public void AStillBallFallsAsleepSnoresAndWakesOnInput()
    {
        Play.Fresh();
        Play.Spawned();
        ParticleEmitter z = Play.Get<ParticleEmitter>("zZz_pe");
        Light light = Play.Get<Light>("Directional light");
        // The snore particles must start within 60 still frames. After 120 more frames, the light
        // has dimmed to 0.25.
        Play.Until(() => z.emit, 60);
        Play.Frames(120);
        Assert.Equal(0.25f, light.intensity, 2);
        Assert.True(z.audio.isPlaying);
        // A stationary touch counts as input, so the snore stops and the light returns to 0.8.
        Play.Tap(100, 100, TouchPhase.Stationary);
        Assert.False(z.emit);
        Assert.False(z.audio.isPlaying);
        Assert.Equal(0.8f, light.intensity);
    }

    static void Finish(GameObject player)
    {
        // Sends the player into the EndLevel trigger, which ends the run.
        Host.Trigger(Play.Find("EndLevel"), player);
    }

    [Fact]
    public void FinishingUnderTheTargetPassesUnlocksAndSavesTheLocalBest()
    {
        Play.Fresh();
        GameObject player = Play.Spawned();
        // At 0.02 s per frame, 100 frames is about two seconds, far under the one-minute target.
        // So Margin must exceed 9700, which means a packed time under three seconds.
        Play.Frames(100);
        Finish(player);
        string time = Play.Get<GUIText>("ENDtime").text;
        // The end screen shows the time as minutes'seconds''.hundredths, with the hundredths
        // zero-padded to two digits.
        Assert.Equal(GUITimer.minutes + "'" + GUITimer.seconds + "''." + GUITimer.fraction.ToString("00"), time);
        Assert.True(Play.Get<GUITexture>("GUIendOK").enabled);
        Assert.Contains("levelComplete", Host.Sounds);
        Assert.Equal(1, PlayerPrefs.GetInt("East1_unlocked"));
        Assert.Equal(Margin, PlayerPrefs.GetInt("East1_score"));
        Assert.True(Margin > 9700);
        Assert.Equal(time, PlayerPrefs.GetString("East1_time"));
        // A pass while not logged in updates the progress of one achievement but submits no score
        // and unlocks nothing.
        Assert.Contains("UpdateAchievement 958442 25", ((OpenFeintFacade)GameController.openFeint).Calls);
        Assert.DoesNotContain(((OpenFeintFacade)GameController.openFeint).Calls, c => c.StartsWith("SubmitHighScore") || c.StartsWith("UnlockAchievement"));
    }

    [Fact]
    public void FinishingOverTheTargetFailsWithoutUnlocking()
    {
        Play.Fresh();
        GameObject player = Play.Spawned();
        // Moving the start time back 70 seconds puts the run past the 60-second target.
        GUITimer.startTime -= 70;
        Play.Frames(1);
        Finish(player);
        Assert.True(Play.Get<GUITexture>("GUIendBAD").enabled);
        Assert.False(Play.Get<GUITexture>("GUIendOK").enabled);
        Assert.Contains("levelUncomplete", Host.Sounds);
        Assert.Equal(0, PlayerPrefs.GetInt("East1_unlocked"));
    }

    [Theory]
    [InlineData(9999, true)]
    [InlineData(10, false)]
    public void TheLocalBestIsKeptUnlessTheNewMarginIsLarger(int stored, bool kept)
    {
        Play.Fresh();
        PlayerPrefs.SetInt("East1_score", stored);
        GameObject player = Play.Spawned();
        Play.Frames(100);
        Finish(player);
        Assert.Equal(kept ? stored : Margin, PlayerPrefs.GetInt("East1_score"));
    }

    [Fact]
    public void TheEndSequenceFadesTheHudBrakesInSlowMotionAndShowsTheButtons()
    {
        Play.Fresh();
        GameObject player = Play.Spawned();
        // The ball is given speed so that the end braking can be seen to stop it.
        Body.velocity = new Vector3(0, 0, 5);
        Finish(player);
        // The HUD stays on for 5 frames after the finish and goes off on the sixth.
        Play.Frames(5);
        Assert.True(Play.Get<GUITexture>("GUIHUD").enabled);
        Play.Frames(1);
        Assert.False(Play.Get<GUITexture>("GUIHUD").enabled);
        Play.Frames(99);
        // Time scale falls by 0.001 per frame, so 99 frames give 0.901. Thirty frames later it is
        // back to 1 and the ball has stopped.
        Assert.Equal(1 - 0.001f * 99, Time.timeScale, 3);
        Assert.Equal(99.05f, Body.drag, 2);
        Assert.NotNull(Play.Find("Puff_Particles(Clone)"));
        Play.Frames(30);
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(Vector3.zero, Body.velocity);
        // The end buttons are still missing 164 frames after the finish and are drawn on frame
        // 165.
        Play.Frames(29);
        Assert.False(Play.Drew("Button NEXT TRACK"));
        Play.Frames(1);
        Assert.True(Play.Drew("Button BUY FULL") && Play.Drew("Button RESTART") && Play.Drew("Button NEXT TRACK"));
        Host.Press("BUY FULL");
        Play.Frames(1);
        Assert.Equal(new[] { "http://www.marblegame.example" }, Host.Urls);
        Host.Press("NEXT TRACK");
        Play.Frames(1);
        // NEXT TRACK from level 1 goes to 6 through DummyScene, as in the pause-menu rows.
        Assert.Equal(6, GameController.ActualLevel);
        Assert.Equal("DummyScene", Host.Scene);
    }

    [Fact]
    public void TheTutorialEndsWithItsExitButton()
    {
        Play.Fresh();
        // World 5 is used together with the tutorial scene. Finishing sets HasFinishedTutorial at
        // once, and the exit button must appear within 300 frames.
        GameController.ActualWorld = 5;
        GameObject player = Play.Spawned("Level01_Tutorial");
        Finish(player);
        Assert.Equal(1, PlayerPrefs.GetInt("HasFinishedTutorial"));
        Play.Until(() => Play.Drew("Button EXIT TUTORIAL"), 300);
        Host.Press("EXIT TUTORIAL");
        Play.Frames(1);
        Assert.Equal("DummyMenu", Host.Scene);
    }

    [Fact]
    public void ATutorialTriggerFreezesTimeUntilTheHintIsDismissed()
    {
        Play.Fresh();
        GameObject player = Play.Spawned();
        // Scenes.Sound attaches a clip named "hint" to a plain object named TutorialStart. The
        // frame after adding the script lets that script start.
        GameObject trigger = Scenes.Sound(new GameObject("TutorialStart"), "hint");
        trigger.AddComponent<TutorialTrigger>();
        Play.Frames(1);
        Host.Trigger(trigger, player);
        // Entering the trigger sets tutStarted to 1, and the next frame freezes time and shows the
        // tilt hint. The OK button sets tutStarted to 2 and restores time.
        Assert.Equal(1, RigidController.tutStarted);
        Assert.True(trigger.audio.isPlaying);
        Play.Frames(1);
        Assert.Equal(0, Time.timeScale);
        Assert.True(Play.Drew("Label To control the ball, gently tilt the device."));
        Host.Press("OK, LET'S ROLL!");
        Play.Frames(1);
        Assert.Equal(2, RigidController.tutStarted);
        Assert.Equal(1, Time.timeScale);
        // With tutStarted at 2, entering again doesn't replay the hint sound.
        trigger.audio.Stop();
        Host.Trigger(trigger, player);
        Assert.False(trigger.audio.isPlaying);
    }

    /// <summary>
    /// Reads the labels after one frame fewer than framesIn. Calls carry on from where the last one
    /// stopped, so the argument is a step from the previous call, not an absolute frame.
    /// </summary>
    static List<string> NameWindowAt(int framesIn)
    {
        Play.Frames(framesIn - 1);
        return Labels();
    }

    [Fact]
    public void TheLevelNameWindowShowsTheTrackThenTargetAndLocalBestOffline()
    {
        Play.Fresh();
        Play.Level();
        // Offline, the window shows the track name, then the target, then the local best, each
        // after a further step. It is gone 700 frames later.
        Assert.Equal(new[] { "Label East - Easypeezy" }, NameWindowAt(100));
        Assert.Equal(new[] { "Label Target Time: 1'0''.00" }, NameWindowAt(200));
        Assert.Equal(new[] { "Label Local Best: not set yet" }, NameWindowAt(500));
        Play.Frames(700);
        Assert.Empty(Labels());
    }

    [Theory]
    [InlineData(12, "th")]
    [InlineData(21, "st")]
    [InlineData(112, "th")]
    [InlineData(3, "rd")]
    public void LoggedInTheWindowShowsRankRecordAndWorldRecord(int rank, string suffix)
    {
        Play.Fresh();
        GameController.OFLoggedIn = true;
        GameController.PlayerRank = rank;
        GameController.PlayerScore = "0'58''.50";
        GameController.firstOnActualTrackScore = "0'40''.00";
        Play.Level();
        Assert.Equal(new[] { "Label Your Rank: " + rank + suffix }, NameWindowAt(200));
        Assert.Equal(new[] { "Label Your Record: 0'58''.50" }, NameWindowAt(300));
        Assert.Equal(new[] { "Label World Record: 0'40''.00" }, NameWindowAt(400));
    }

    [Fact]
    public void InAChallengeTheWindowShowsTheSenderAndTheTimeToBeat()
    {
        Play.Fresh();
        // The sender and time to beat are read from PlayerPrefs while ChallengeActive is set.
        PlayerPrefs.SetString("IncomingChallengeUser", "zed");
        PlayerPrefs.SetString("IncomingChallengeTime", "0'45''.10");
        GameController.ChallengeActive = true;
        Play.Level();
        Assert.Equal(new[] { "Label zed challenged you" }, NameWindowAt(200));
        Assert.Equal(new[] { "Label Time to beat:0'45''.10" }, NameWindowAt(300));
        Assert.Contains("Texture ChallengeIcon", Host.Drawn);
    }

    [Fact]
    public void AnIncomingChallengeReloadsItsTrackThroughDummyScene()
    {
        Play.Fresh();
        Play.Level();
        // A challenge stored after the level has loaded, with challengeLaunched false, is picked
        // up on the next frame. That frame switches world and level to the stored ones, builds the
        // loading text and loads DummyScene.
        PlayerPrefs.SetInt("IncomingChallengeWorld", 1);
        PlayerPrefs.SetInt("IncomingChallengeLevel", 6);
        PlayerPrefs.SetString("IncomingChallengeUser", "zed");
        PlayerPrefs.SetString("IncomingChallengeTime", "0'45''.10");
        GameController.ChallengeActive = true;
        GameController.challengeLaunched = false;
        Play.Frames(1);
        Assert.Equal(1, GameController.ActualWorld);
        Assert.Equal(6, GameController.ActualLevel);
        Assert.Equal("Beat zed on City Escape time to beat: 0'45''.10", GameController.myString);
        Assert.Equal("challenge", GameController.smartDeviceLoadPic.name);
        Assert.Equal("DummyScene", Host.Scene);
    }

    [Fact]
    public void ASpeedPadAnimatesAndPushesTheBall()
    {
        Play.Fresh();
        GameObject player = Play.Spawned();
        GameObject pad = Scenes.Sound(Scenes.Mesh("Speedpad"), "pad");
        // The pad is turned 90 degrees about y, so its push shows up on velocity x.
        pad.transform.rotation = Quaternion.Euler(0, 90, 0);
        pad.AddComponent<Speedpad>();
        Play.Frames(1);
        // The expected tile advances 10 times per second of game time and wraps after 8.
        int tile = (int)(Time.time * 10) % 8;
        Assert.Equal(tile * 0.125f, pad.renderer.sharedMaterial.GetTextureOffset("_MainTex").x);
        Host.Trigger(pad, player);
        Assert.True(pad.audio.isPlaying);
        Assert.Equal(5, Body.velocity.x, 4);
        RigidController rc = player.GetComponent<RigidController>();
        // Called with forward and 2, SuperBoost gives a z speed of 2. Both brakes zero velocity,
        // and the air brake also zeroes angular velocity.
        rc.SuperBoost(Vector3.forward, 2);
        Assert.Equal(2, Body.velocity.z, 4);
        Body.angularVelocity = Vector3.one;
        rc.SuperBreak(null);
        Assert.Equal(Vector3.zero, Body.velocity);
        Body.velocity = Vector3.one;
        rc.SuperAirBreak(null);
        Assert.Equal(Vector3.zero, Body.velocity + Body.angularVelocity);
    }

    [Fact]
    public void AnInvertControlZoneSwapsTheSteeringWhileTheBallIsInside()
    {
        Play.Fresh();
        GameObject player = Play.Spawned();
        GameObject zone = new GameObject("CtrlZone");
        zone.AddComponent<CtrlTrigger>();
        Play.Frames(1);
        // Inside the zone, steering is mirrored on x, so a 0.1 tilt gives -0.1, and the camera
        // height is 6. Leaving the zone restores the normal steering and a height of 3.
        Host.Trigger(zone, player);
        Assert.True(RigidController.InvertControls);
        Assert.Equal(6, SpecialFollow.altezza);
        Host.Acceleration = new Vector3(0.1f, -0.2f, -0.97f);
        Play.Frames(100);
        Assert.Equal(-0.1f, RigidController.dir.x, 3);
        Assert.Equal(0.2f, RigidController.dir.z, 3);
        Host.Trigger(zone, player, "Exit");
        Assert.False(RigidController.InvertControls);
        Assert.Equal(3, SpecialFollow.altezza);
    }
}
